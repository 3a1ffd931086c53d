/*
 * Routes key-down input to registered KeyBindings before WPF delivers it to any element, whatever
 * has focus. The PreProcessInput hook is attached when the first binding is added and detached by
 * ClearAll, so it is active only while bindings exist. A key whose command runs is removed from
 * the input stream.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Zenterix.VideoManagerWindow.VodPlayer
{
    /// <summary>
    /// 键盘事件捕获
    /// </summary>
    public class KeyInputCapture
    {
        /// <summary>
        /// Duplicate keys are allowed, and every binding that matches a key runs.
        /// </summary>
        private readonly IList<KeyBinding> _keyBindings = new List<KeyBinding>();

        /// <summary>
        /// 清理注册
        /// </summary>
        public void ClearAll()
        {
            // Returning early when the list is empty avoids detaching a handler that was never
            // attached.
            if (_keyBindings.Count <= 0)
            {
                return;
            }
            _keyBindings.Clear();
            UpdatePreProcessing(false);
        }

        /// <summary>
        /// 增加输入捕获
        /// </summary>
        /// <param name="keyBinding"></param>
        public void AddCapture(KeyBinding keyBinding)
        {
            if (keyBinding == null)
            {
                return;
            }
            _keyBindings.Add(keyBinding);
            // The handler is subscribed only on the change from 0 to 1 bindings, so it is attached
            // once however many captures are added.
            if (_keyBindings.Count == 1)
            {
                UpdatePreProcessing(true);
            }
        }

        /// <summary>
        /// 更新预处理事件
        /// </summary>
        /// <param name="bBinding"></param>
        private void UpdatePreProcessing(bool bBinding)
        {
            try
            {
                if (bBinding)
                {
                    InputManager.Current.PreProcessInput += OnHandlePreProcessInput;
                }
                else
                {
                    InputManager.Current.PreProcessInput -= OnHandlePreProcessInput;
                }
            }
            catch 
            { 
            
            }
        }

        /// <summary>
        /// 处理预捕获
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHandlePreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            // Only staged keyboard input is considered. Other input types, and events without a
            // staging item, pass through untouched.
            var keyEventArgs = (e as NotifyInputEventArgs)?.StagingItem?.Input as KeyEventArgs;
            if (keyEventArgs == null)
                return;
            if (keyEventArgs.Handled)
            {//以处理
                return;
            }
            // Only KeyDown triggers, so releasing a key never runs a command.
            if (keyEventArgs.RoutedEvent != Keyboard.KeyDownEvent)
            {//不是KeyDown事件
                return;
            }

            // PopInput removes the event from the staging area, so no control sees a key that ran
            // a command. Keys that match nothing continue normally.
            if (NotifyKeyEvent(keyEventArgs))
            {
                e.PopInput();
            }
        }


        /// <summary>
        /// 通知键盘事件
        /// </summary>
        /// <param name="keyEventArgs"></param>
        private bool NotifyKeyEvent(KeyEventArgs keyEventArgs)
        {
            // Only Key is compared, not modifiers, so Ctrl+S and S both match a binding for S.
            // Each command receives the KeyEventArgs as its parameter, and the method reports true
            // if at least one command ran.
            int nCount = 0;
            foreach (var keyBinding in _keyBindings)
            {
                if (keyBinding.Key == keyEventArgs.Key)
                {
                    if (keyBinding.Command.CanExecute(keyEventArgs))
                    {
                        keyBinding.Command.Execute(keyEventArgs);
                        nCount++;
                    }
                }
            }
            return nCount > 0;
        }
    }
}
