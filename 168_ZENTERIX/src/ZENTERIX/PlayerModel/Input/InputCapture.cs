/*
 * Runs registered key bindings against keyboard input across the whole application by hooking
 * InputManager.PostProcessInput. The subscription follows the binding list: AddCapture subscribes
 * when the list goes from empty to one binding, and ClearAll unsubscribes when it empties a
 * non-empty list. Since no single binding can be removed, the handler is attached at most once
 * between clears.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Zenterix.PlayerModel.Input
{
    public class InputCapture
    {
        private readonly IList<KeyBinding> _keyBindings = new List<KeyBinding>();

        public void ClearAll()
        {
            if (this._keyBindings.Count <= 0)
            {
                return;
            }

            this._keyBindings.Clear();
            this.UpdatePreProcessing(false);
        }

        public void AddCapture(KeyBinding keyBinding)
        {
            if (keyBinding == null)
            {
                return;
            }

            this._keyBindings.Add(keyBinding);
            if (this._keyBindings.Count == 1)
            {
                this.UpdatePreProcessing(true);
            }
        }

        private void UpdatePreProcessing(bool bBinding)
        {
            try
            {
                if (bBinding)
                {
                    InputManager.Current.PostProcessInput += this.OnHandlePreProcessInput;
                }
                else
                {
                    InputManager.Current.PostProcessInput -= this.OnHandlePreProcessInput;
                }
            }
            catch { }
        }

        /// <summary>
        /// Only KeyDown events that are still unhandled reach the bindings. When at least one
        /// command runs, PopInput removes the staging item so the key is not processed further.
        /// </summary>
        private void OnHandlePreProcessInput(object sender, ProcessInputEventArgs e)
        {
            if (!(e?.StagingItem?.Input is KeyEventArgs keyEventArgs))
            {
                return;
            }

            if (keyEventArgs.Handled)
            {
                return;
            }

            if (keyEventArgs.RoutedEvent != Keyboard.KeyDownEvent)
            {
                return;
            }

            if (this.NotifyKeyEvent(keyEventArgs))
            {
                e.PopInput();
            }
        }

        /// <summary>
        /// Every binding whose Key matches and whose command can execute runs, not just the first.
        /// Modifiers are not compared, so Ctrl+S and a plain S both trigger a binding for S.
        /// </summary>
        private bool NotifyKeyEvent(KeyEventArgs keyEventArgs)
        {
            int handle = 0;
            foreach (var keyBinding in this._keyBindings)
            {
                if (keyBinding.Key == keyEventArgs.Key && keyBinding.Command.CanExecute(keyEventArgs))
                {
                    keyBinding.Command.Execute(keyEventArgs);
                    handle ++;
                }
            }

            return handle > 0;
        }
    }
}
