/*
 * Checks two shared controls on a shown form. The three-state tree view carries check state down
 * to children and up to parents. The progress form runs work on a BackgroundWorker and closes with
 * a dialog result that depends on how the work ended. A small subclass reaches the tree's
 * protected mouse handler to click a node's box or its text at fixed offsets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorroRio.ProjectARC.Controls.Progress;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using Xunit;

namespace ProjectARC.Tests
{
    public class ControlsTests
    {
        private class ClickableTreeView : ThreeTreeView
        {
            public void ClickCheckBox(TreeNode node)
            {
                // Raises mouse-down 4 pixels into the node's bounds at mid height, a point the
                // tree treats as the check box.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.Left + 4, node.Bounds.Top + node.Bounds.Height / 2, 0));
            }

            public void ClickText(TreeNode node)
            {
                // At 30 pixels in, the point falls on the node's text instead.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.Left + 30, node.Bounds.Top + node.Bounds.Height / 2, 0));
            }
        }

        [Fact]
        public void TriStateCheckBoxesPropagateToChildrenAndParents()
        {
            var tree = new ClickableTreeView { Dock = DockStyle.Fill, CheckBoxes = true };
            var device = new ThreeTreeNode { Text = "Device" };
            var input = new ThreeTreeNode { Text = "Input" };
            var input1 = new ThreeTreeNode { Text = "Input 1", Item = "table 1" };
            var input2 = new ThreeTreeNode { Text = "Input 2", Item = "table 2" };
            var output = new ThreeTreeNode { Text = "Output", Item = "table 3" };
            // Builds Device > (Input > Input 1, Input 2), Output.
            input.Nodes.AddRange(new TreeNode[] { input1, input2 });
            device.Nodes.AddRange(new TreeNode[] { input, output });
            tree.Nodes.Add(device);

            using (var form = new Form { ClientSize = new Size(300, 200) })
            {
                form.Controls.Add(tree);
                form.Show();
                tree.ExpandAll();
                // Lets the form lay out so the node bounds used by the clicks are valid.
                Application.DoEvents();

                // 子のチェックは親を一部チェックにし、文字列のクリックでは切り替わらない
                tree.ClickCheckBox(input1);
                tree.ClickText(input2);
                Assert.Equal(CheckState.Checked, input1.Checked);
                Assert.Equal(CheckState.Unchecked, input2.Checked);
                Assert.Equal(CheckState.Indeterminate, input.Checked);
                // One checked leaf out of two makes both Input and Device partly checked.
                Assert.Equal(CheckState.Indeterminate, device.Checked);

                // 一部チェックの親をクリックすると子がすべてチェックされる
                tree.ClickCheckBox(input);
                Assert.Equal(new[] { CheckState.Checked, CheckState.Checked, CheckState.Checked }, new[] { input.Checked, input1.Checked, input2.Checked });
                // Output is still unchecked, so Device stays partial.
                Assert.Equal(CheckState.Indeterminate, device.Checked);

                // ParameterSettingForm の編集時と同じく、値の設定と AutoSetParentState で親が揃う
                output.Checked = CheckState.Checked;
                output.AutoSetParentState();
                // Every child of Device is now checked, so Device becomes Checked.
                Assert.Equal(CheckState.Checked, device.Checked);

                // チェック済みの最上位をクリックすると全体が未チェックになる
                tree.ClickCheckBox(device);
                // All five nodes, leaves included.
                Assert.All(new[] { device, input, input1, input2, output }, node => Assert.Equal(CheckState.Unchecked, node.Checked));
            }
        }

        [Fact]
        public void ProgressFormReturnsOkCancelOrAbortByHowTheWorkEnds()
        {
            // xunit のテストスレッドの同期コンテキストを、プログラムの UI スレッドと同じものにする
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            // 正常終了: ReportProgress の文字列を表示し OK
            using (var form = new ProgressBarForm((sender, e) => ((BackgroundWorker)sender).ReportProgress(0, "reading table 1")))
            {
                // ShowDialog returns once the work completes.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                // The form's single label shows the last reported string.
                Assert.Equal("reading table 1", form.Controls.OfType<Label>().Single().Text);
                Assert.Null(form.Error);
            }

            // 処理が e.Cancel を設定: Cancel
            using (var form = new ProgressBarForm((sender, e) => e.Cancel = true))
            {
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }

            // キャンセルボタン: Canceled が発生し、処理が e.Cancel を設定しなくても Cancel
            ProgressBarForm cancelForm = null;
            // Set by the Canceled handler.
            bool canceledRaised = false;
            cancelForm = new ProgressBarForm((sender, e) =>
            {
                var worker = (BackgroundWorker)sender;
                // Posts the click to the UI thread, because the work runs on the worker's thread.
                cancelForm.BeginInvoke(new Action(() => cancelForm.Controls.OfType<Button>().Single().PerformClick()));
                // Waits up to 500 × 10 ms = 5 s for the cancel to arrive, then returns without
                // setting e.Cancel.
                for (int i = 0; i < 500 && !worker.CancellationPending; i++)
                {
                    Thread.Sleep(10);
                }
            });
            using (cancelForm)
            {
                cancelForm.Canceled += (s, e) => canceledRaised = true;
                Assert.Equal(DialogResult.Cancel, cancelForm.ShowDialog());
                Assert.True(canceledRaised);
            }

            // 例外: Abort と Error
            using (var form = new ProgressBarForm((sender, e) => { throw new InvalidOperationException("no reply"); }))
            {
                // A throwing worker ends in Abort, and the exception is kept in Error.
                Assert.Equal(DialogResult.Abort, form.ShowDialog());
                Assert.IsType<InvalidOperationException>(form.Error);
                Assert.Equal("no reply", form.Error.Message);
            }
        }
    }
}
