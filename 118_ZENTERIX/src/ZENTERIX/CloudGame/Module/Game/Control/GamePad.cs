/*
 * Reads one DirectInput joystick and turns its current state into a cloud-game GamePadEvent. The
 * constructor acquires the device and stamps GamePadSeqNum with the current Unix time in seconds;
 * GamePadId is set by callers and copied into every event as pad_id. Update polls the device and
 * chooses a button and axis layout by device type, one for Gamepad and another for FirstPerson,
 * and both layouts build their entries through the shared button, D-pad, stick and trigger
 * helpers. Any other device type yields null.
 */
using System;
using System.Collections.Generic;
using SharpDX.DirectInput;

namespace Zenterix.CloudGame.Module.Game.Control
{
    /**
     * Button map (X-Box controller) is following:
     *
     * 00 [ A-Button ] - User Pressed A-Button
     * 01 [ B-Button ] - User Pressed B-Button
     * 02 [ X-Button ] - User Pressed X-Button
     * 03 [ Y-Button ] - User Pressed Y-Button
     * 04 [ LB-Button ] - User Pressed FIRST/LEFT BUMPER
     * 05 [ RB-Button ] - User Pressed LAST/RIGHT BUMPER
     * 06 [ Back ] - User Pressed BACK
     * 07 [ Start ] - User Presses START
     * 08 [ Stick 1 press] - User Pressed into Stick 1
     * 09 [ Stick 2 press] - User Pressed into Stick 2
     *
     * Trigger 1 has range from 0-255
     * Trigger 2 has range from 0-255
     *
     * Stick 1 has x and y axis ranged -32768-32767
     * Stick 2 has x and y axis ranged -32768-32767
     *
     */

    internal class GamePad
    {
        private Joystick js { get; set; }

        private DirectInput di { get; set; }

        /// <summary>
        /// Device type captured at construction; Update switches on it to choose the layout.
        /// </summary>
        private DeviceType dt { get; set; }

        /// <summary>
        /// GamePad OUnit SequenceNumber
        /// </summary>
        internal int GamePadSeqNum { get; set; }

        /// <summary>
        /// GamePad OUnit Id
        /// </summary>
        internal int GamePadId { get; set; }

        internal GamePad(DirectInput input, DeviceInstance deviceInstance)
        {
            di = input;
            dt = deviceInstance.Type;
            js = new Joystick(di, deviceInstance.InstanceGuid);
            js.Acquire();
            // Whole seconds since the Unix epoch as an int, so two pads created within the same
            // second get the same value.
            GamePadSeqNum = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// GetCurrentState errors are not caught here; Manager treats any exception from Update as
        /// a disconnect and drops the pad.
        /// </summary>
        internal global::CloudGame.GamePadEvent Update()
        {
            var jss = js.GetCurrentState();

            switch (dt)
            {
                case DeviceType.Gamepad:
                    {
                        return _xBoxToGamePadEvent(jss);
                    }
                case DeviceType.FirstPerson:
                    {
                        return _ps4ToGamePadEvent(jss);
                    }
            }

            return null;
        }

        private global::CloudGame.GamePadInput _createGPBtnInput(JoystickState jss, global::CloudGame.GamePadInputBtn button_type, int btn_index)
        {
            var input = new global::CloudGame.GamePadInput
            {
                btn = (int)button_type,
                press = 0
            };

            // press stays 0 unless the button array is longer than btn_index + 1; for btn_index 3
            // that means at least 5 buttons.
            if (jss.Buttons.Length > btn_index + 1)
            {
                input.press = jss.Buttons[btn_index] ? 1 : 0;
            }

            return input;
        }

        /// <summary>
        /// Every D-pad reading goes out under Pad_Dpad_Up, with the direction carried in press; the
        /// POV value is in hundredths of a degree, and any unlisted value, such as the centred
        /// reading, leaves press at 0.
        /// </summary>
        private global::CloudGame.GamePadInput _createGPDPadInput(JoystickState jss)
        {
            var index = global::CloudGame.GamePadInputBtn.Pad_Dpad_Up;
            var press = 0;

            switch (jss.PointOfViewControllers[0])
            {
                case 0: // north
                    {
                        press = 1;
                        break;
                    }
                case 4500: // nort-east
                    {
                        press = 9;
                        break;
                    }
                case 9000: // east
                    {
                        press = 8;
                        break;
                    }
                case 13500: // south-east
                    {
                        press = 10;
                        break;
                    }
                case 18000: // south
                    {
                        press = 2;
                        break;
                    }
                case 22500: // south-west
                    {
                        press = 6;
                        break;
                    }
                case 27000: // west
                    {
                        press = 4;
                        break;
                    }
                case 31500: // north-west
                    {
                        press = 5;
                        break;
                    }
            }

            var input = new global::CloudGame.GamePadInput
            {
                btn = (int)index,
                press = press
            };

            return input;
        }

        /// <summary>
        /// Axis values arrive unsigned in 0..65535 and become signed by subtracting 32768, so raw 0
        /// gives -32768 and 65535 gives 32767; the centre reading 32767 gives -1, which is snapped
        /// to 0.
        /// </summary>
        private global::CloudGame.GamePadInput _createGPStickInput(JoystickState jss, global::CloudGame.GamePadInputBtn button_type, int x_value, int y_value, int btn_index = -1)
        {
            var input = new global::CloudGame.GamePadInput
            {
                btn = (int)button_type,
                press = 0
            };

            // btn_index -1 means there is no click button to report, so press stays 0.
            if (btn_index != -1 && jss.Buttons.Length > btn_index + 1)
            {
                input.press = jss.Buttons[btn_index] ? 1 : 0;
            }

            input.v1 = x_value - 32768;
            input.v1 = input.v1 == -1 ? 0 : input.v1;

            input.v2 = y_value - 32768;
            input.v2 = input.v2 == -1 ? 0 : input.v2;

            return input;
        }

        private global::CloudGame.GamePadInput _createGPTriggerInput(JoystickState jss, global::CloudGame.GamePadInputBtn button_type, int value, int btn_index = -1)
        {
            var input = new global::CloudGame.GamePadInput
            {
                btn = (int)button_type,
                press = 0
            };

            if (btn_index != -1 && jss.Buttons.Length > btn_index + 1)
            {
                input.press = jss.Buttons[btn_index] ? 1 : 0;
            }

            // Only the upper bound is capped; callers pass values already scaled to 0..256, and
            // 256 becomes 255.
            input.v1 = value > 255 ? 255 : value;

            return input;
        }

        /// <summary>
        /// Gamepad layout: A, B, X, Y on buttons 0 to 3, shoulders on 4 and 5, Back and Start on 6
        /// and 7, stick clicks on 8 and 9, and the right stick read from RotationX and RotationY.
        /// </summary>
        private global::CloudGame.GamePadEvent _xBoxToGamePadEvent(JoystickState jss)
        {
            var gp_event = new global::CloudGame.GamePadEvent
            {
                inputs = new List<global::CloudGame.GamePadInput>(),
                pad_id = GamePadId
            };

            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_X, 2));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_Y, 3));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_A, 0));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_B, 1));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_Back, 6));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_Start, 7));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_LeftShoulder, 4));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_RightShoulder, 5));

            var dpad_input = _createGPDPadInput(jss);
            if (dpad_input != null)
            {
                gp_event.inputs.Add(dpad_input);
            }

            // Y is flipped with 65535 - Y, so raw Y 0 becomes 65535 and then 32767 after the stick
            // helper's shift.
            gp_event.inputs.Add(_createGPStickInput(jss, global::CloudGame.GamePadInputBtn.Pad_LeftStick, jss.X,
                65535 - jss.Y, 8));
            gp_event.inputs.Add(_createGPStickInput(jss, global::CloudGame.GamePadInputBtn.Pad_RightStick, jss.RotationX,
                65535 - jss.RotationY, 9));

            // In this layout both triggers share the Z axis: Z above 32767 drives the left trigger
            // and Z below drives the right, each divided by 128, while the other trigger reports
            // 0. Z 65535 gives 32768 / 128 = 256, capped to 255; Z 0 gives 32767 / 128 = 255.
            var z_value = jss.Z - 32767;

            if (z_value > 0)
            {
                gp_event.inputs.Add(
                    _createGPTriggerInput(jss, global::CloudGame.GamePadInputBtn.Pad_LeftTrigger, z_value / 128, -1));
                gp_event.inputs.Add(_createGPTriggerInput(jss, global::CloudGame.GamePadInputBtn.Pad_RightTrigger, 0, -1));
            }
            else
            {
                gp_event.inputs.Add(_createGPTriggerInput(jss, global::CloudGame.GamePadInputBtn.Pad_LeftTrigger, 0, -1));
                gp_event.inputs.Add(
                    _createGPTriggerInput(jss, global::CloudGame.GamePadInputBtn.Pad_RightTrigger, -z_value / 128, -1));
            }

            return gp_event;
        }

        /// <summary>
        /// FirstPerson layout: face buttons use other indices, Back and Start are 8 and 9, stick
        /// clicks are 10 and 11, the right stick reads Z and RotationZ, and each trigger has its
        /// own axis.
        /// </summary>
        private global::CloudGame.GamePadEvent _ps4ToGamePadEvent(JoystickState jss)
        {
            var gp_event = new global::CloudGame.GamePadEvent
            {
                inputs = new List<global::CloudGame.GamePadInput>(),
                pad_id = GamePadId
            };

            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_X,
                0));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_Y,
                3));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_A,
                1));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_B,
                2));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_Back,
                8));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_Start,
                9));

            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_LeftShoulder,
                4));
            gp_event.inputs.Add(_createGPBtnInput(jss, global::CloudGame.GamePadInputBtn.Pad_RightShoulder,
                5));

            var dpad_input = _createGPDPadInput(jss);

            if (dpad_input != null)
            {
                gp_event.inputs.Add(dpad_input);
            }

            gp_event.inputs.Add(_createGPStickInput(jss, global::CloudGame.GamePadInputBtn.Pad_LeftStick, jss.X,
                65535 - jss.Y, 10));
            gp_event.inputs.Add(_createGPStickInput(jss, global::CloudGame.GamePadInputBtn.Pad_RightStick, jss.Z,
                65535 - jss.RotationZ, 11));

            // Dividing a 0..65535 axis by 257 maps it exactly onto 0..255, since 65535 = 255 ×
            // 257.
            gp_event.inputs.Add(_createGPTriggerInput(jss, global::CloudGame.GamePadInputBtn.Pad_LeftTrigger,
                jss.RotationX / 257, -1));
            gp_event.inputs.Add(_createGPTriggerInput(jss, global::CloudGame.GamePadInputBtn.Pad_RightTrigger,
                jss.RotationY / 257, -1));

            return gp_event;
        }
    }
}
