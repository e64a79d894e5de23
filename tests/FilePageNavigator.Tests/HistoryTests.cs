/*
 * Checks NavButtonsHistoryMediator against two real ToolStripSplitButtons. Each test seeds the
 * history A, B, C through SetPrevCurrent and SetCurrent, then clicks buttons or list items. It
 * then reads which paths reached the open callback, the current path and the drop-down lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FilePageNavigator.Utils;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class HistoryTests
    {
        [Fact]
        public void BackAndForward_OpenTheVisitedFolders()
        {
            var opened = new List<string>();
            using (var back = new ToolStripSplitButton())
            using (var forward = new ToolStripSplitButton())
            {
                // opened.Add is the open callback, so every path the mediator opens lands in
                // opened in call order.
                var nav = new NavButtonsHistoryMediator(back, forward, opened.Add, () => true);
                nav.SetPrevCurrent("A");
                nav.SetCurrent("B");
                nav.SetCurrent("C");

                // From C, two back clicks walk to B and then to A; A is the oldest entry, so back
                // turns off.
                back.PerformButtonClick();
                back.PerformButtonClick();
                Assert.Equal(new[] { "B", "A" }, opened);
                Assert.False(back.Enabled);

                forward.PerformButtonClick();
                Assert.Equal("B", nav.CurrentPath);
                Assert.Equal("C", forward.DropDownItems[0].Text);

                // A new folder drops what lay ahead.
                nav.SetCurrent("D");
                Assert.False(forward.Enabled);
                // The back list holds the newest entry first, and D's arrival leaves B then A.
                Assert.Equal(new[] { "B", "A" }, new[] { back.DropDownItems[0].Text, back.DropDownItems[1].Text });
            }
        }

        [Fact]
        public void JumpBackFromTheList_OpensOnlyTheChosenFolder()
        {
            var opened = new List<string>();
            using (var back = new ToolStripSplitButton())
            using (var forward = new ToolStripSplitButton())
            {
                var nav = new NavButtonsHistoryMediator(back, forward, opened.Add, () => true);
                nav.SetPrevCurrent("A");
                nav.SetCurrent("B");
                nav.SetCurrent("C");

                // Item 1 of the back list is A, because item 0 is B. The click jumps straight to
                // A, so B is never opened on the way.
                back.DropDownItems[1].PerformClick();

                Assert.Equal(new[] { "A" }, opened);
                Assert.Equal("A", nav.CurrentPath);
                // Both skipped entries move ahead in nearest-first order, B then C.
                Assert.Equal(new[] { "B", "C" }, new[] { forward.DropDownItems[0].Text, forward.DropDownItems[1].Text });
            }
        }
    }
}
