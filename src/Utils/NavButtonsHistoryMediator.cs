/*
 * Ties a back and a forward split button to a History of path strings, keeping each button's
 * drop-down list in step with the matching stack, newest entry at index 0. Setting a new path adds
 * the old one to the back list and empties the forward list. A button click takes one step, and
 * the AfterBack or AfterForward handler moves the top entry across and applies the path through
 * setPath. A drop-down click takes several steps under the _inMoving flag, so the path is applied
 * once, by AfterMove. Every click is first checked with canChangePath.
 */
using FilePageNavigator.Properties;
using System;
using System.Windows.Forms;

namespace FilePageNavigator.Utils
{
    class NavButtonsHistoryMediator
    {
        private ToolStripSplitButton _backButton;
        private ToolStripSplitButton _forButton;
        private History<string> _history;
        private Action<string> _setPath;
        /// <summary>
        /// True while a drop-down jump runs several steps, so the per-step handler leaves the path
        /// alone until AfterMove applies the final one.
        /// </summary>
        private bool _inMoving;
        /// <summary>
        /// True only while AfterNavigateHandler is updating the buttons; exposed through
        /// InNavigating.
        /// </summary>
        private bool _inNavigating;

        public NavButtonsHistoryMediator(ToolStripSplitButton backButton, ToolStripSplitButton forButton
            , Action<string> setPath, Func<bool> canChangePath)
        {
            this._inMoving = false;
            this._inNavigating = false;

            _history = new History<string>();
            _backButton = backButton;
            _forButton = forButton;
            _setPath = setPath;
            // For Back, the back button is the source that loses its top item and the forward
            // button receives the path just left; Forward swaps the two roles.
            _history.AfterBack += (s, e) => AfterNavigateHandler(s, e, _backButton, _forButton);
            _history.AfterForward += (s, e) => AfterNavigateHandler(s, e, _forButton, _backButton);
            _history.BeforeSetCurrent += delegate(object s, History<string>.BeforeSetCurrentEventArgs<string> e)
            {
                // The outgoing path becomes the newest back entry, and the forward list is emptied
                // to match the cleared forward stack; setPath is not called here.
                CreateFolderMenuItem(e.Value, _backButton);
                _backButton.Enabled = true;

                _forButton.DropDownItems.Clear();
                _forButton.Enabled = false;
            };

            _history.AfterMove += delegate(object s, History<string>.HistoryEventArgs<string> e)
            {
                _setPath.Invoke(e.Value);
            };

            _backButton.ButtonClick += delegate(object s, EventArgs e)
            {
                // When canChangePath returns false the click is ignored and the history is
                // unchanged.
                if (!canChangePath.Invoke()) { return; }

                this._history.Back();
            };

            _backButton.DropDownItemClicked += delegate(object s, ToolStripItemClickedEventArgs e)
            {
                if (!canChangePath.Invoke()) { return; }

                ToolStripSplitButton btn = s as ToolStripSplitButton;
                // Item 0 is the nearest entry and MoveBack(0) takes one step, so the item index
                // matches the step count minus one: the third item gives MoveBack(2) and three
                // steps.
                int step = btn.DropDownItems.IndexOf(e.ClickedItem);

                _inMoving = true;

                this._history.MoveBack(step);

                _inMoving = false;
            };

            _forButton.ButtonClick += delegate(object s, EventArgs e)
            {
                if (!canChangePath.Invoke()) { return; }

                this._history.Forward();
            };

            _forButton.DropDownItemClicked += delegate(object s, ToolStripItemClickedEventArgs e)
            {
                if (!canChangePath.Invoke()) { return; }

                ToolStripSplitButton btn = s as ToolStripSplitButton;
                int step = btn.DropDownItems.IndexOf(e.ClickedItem);

                _inMoving = true;

                this._history.MoveForward(step);

                _inMoving = false;
            };
        }

        private void CreateFolderMenuItem(string menuText, ToolStripSplitButton parentBtn)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(menuText, Resources.Folder_12x12);
            item.ImageScaling = ToolStripItemImageScaling.None;
            // Inserted at index 0 so the list order follows the stack, newest first, which the
            // index-to-step mapping relies on.
            parentBtn.DropDownItems.Insert(0, item);
        }

        private void AfterNavigateHandler(object s, History<string>.AfterNavigateEventArgs<string> e
            , ToolStripSplitButton sourceButton, ToolStripSplitButton targetButton)
        {
            _inNavigating = true;

            // Item 0 stands for the stack entry just popped, so it is removed from the source
            // list.
            sourceButton.DropDownItems.RemoveAt(0);
            CreateFolderMenuItem(e.Target, targetButton);

            targetButton.Enabled = true;

            // During a multi-step jump the path is applied once by AfterMove rather than at every
            // step.
            if (!_inMoving)
            {
                _setPath.Invoke(e.Value);
            }
            

            if (sourceButton.DropDownItems.Count == 0)
            {
                sourceButton.Enabled = false;
            }

            _inNavigating = false;
        }

        public void SetPrevCurrent(string path)
        {
            // Goes straight to History.SetPrevCurrent, so neither drop-down list changes.
            _history.SetPrevCurrent(path);
        }

        public void SetCurrent(string path)
        {
            // Uses the Current setter, which raises BeforeSetCurrent and so updates both lists,
            // but does not call setPath.
            _history.Current = path;
        }

        public string CurrentPath
        {
            get { return _history.Current; }
        }

        public bool InNavigating
        {
            get { return _inNavigating; }
        }

        public bool InMoving
        {
            get { return _inMoving; }
        }
    }
}
