/*
 * Sets up the directory explorer form when it loads and turns the command menus into queued
 * operations. Load restores the source folder picker, wires the file grid (selGrid) and operation
 * grid (dgvOperation) events, and builds the Copy, Move, Copy-then-delete and Delete menus. Each
 * of those menus holds checkable confirm-mode children that act as a single choice, and the
 * checked child carries that command's F-key shortcut. Clicking a child or its parent creates an
 * operation for the picker's PrevPath and passes it to AddOperation, which makes it the current
 * row. Load also writes per-application browser feature-control values under HKCU, tries a
 * thumbnail lookup through the shell image factory, and clears _isLoading as its very last step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using AK.Utility;
using AK.WinForms.Utility;
using AK.WinForms.Utility.Extensions;
using AK.WinForms.Utility.Sort;
using AK.WinForms.Utility.UserControls;
using FilePageNavigator.Extensions;
using FilePageNavigator.Operations;

namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        /// <summary>
        /// Runs every step in order, ending with _isLoading = false, so that flag stays true until
        /// all handlers are attached and all saved settings are restored.
        /// </summary>
        private void frmDirExplorer_Load(object sender, EventArgs e)
        {
            ucFolderDlgSource.HoldPath();
            ucFolderDlgSource.Select();
            ucFolderDlgSource.AutoComplete = GetAutoComplete();

            // Rows shown in LightGray must never stay ticked, so they are unticked first; then
            // file info is rebuilt and the current operation's input list is taken again from the
            // ticked files.
            selGrid.AfterChangeSelect += (s, e2) =>
            {
                // Unticking a gray row below can raise this same event again; the flag makes that
                // nested call return at once.
                if (_inResetSelect)
                {
                    return;
                }

                // The gray test uses the row's DefaultCellStyle fore color, so a color set only on
                // single cells is not counted.
                IEnumerable<DataGridViewRow> grayRows = selGrid.DataGrid.Rows
                    .Cast<DataGridViewRow>()
                    .Where(row => row.DefaultCellStyle.ForeColor == Color.LightGray);
                foreach (DataGridViewRow row in grayRows)
                {
                    if ((bool)row.Cells["Checked"].Value)
                    {
                        // The flag is raised only around the write, so a nested AfterChangeSelect
                        // caused by this change returns before touching operations.
                        _inResetSelect = true;
                        row.Cells["Checked"].Value = false;
                        _inResetSelect = false;
                    }
                }

                MakeFilesInfo();

                // With no current operation row there is no input list to update, and the status
                // label keeps its text.
                if (dgvOperation.CurrentRow != null)
                {
                    OperationBase oper = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;
                    // Reads from _source rather than the grid rows, so a ticked file hidden by the
                    // name filter still counts as an input.
                    oper.FilesBefore = _source.Where(fiv => fiv.Checked).Select(fiv => fiv.GetFileName()).ToList();
                    if (_operActionsAfterFileSelect.ContainsKey(oper.GetType()))
                    {
                        // A set gives fast lookups for the downstream predicate, and any duplicate
                        // names collapse into one entry.
                        HashSet<string> sourceFiles = new HashSet<string>(oper.FilesBefore);
                        // The files this operation now takes are removed from the inputs of the
                        // operations after it, from the next row on. This runs only when the current
                        // operation's type is registered in _operActionsAfterFileSelect.
                        CorrectDownstreamFiles(dgvOperation.CurrentRow.Index + 1, fileName => sourceFiles.Contains(fileName));
                    }
                    // Redraws the grid so the new FilesBefore shows, and clears the status text
                    // from the previous state.
                    dgvOperation.Refresh();
                    resultStatusLabel.Text = "";
                }
            };
            selGrid.DataGrid.DoubleClick += OpenFile;
            selGrid.DataGrid.CellMouseEnter += ShowThumbnailTooltip;
            selGrid.DataGrid.CellMouseLeave += (s, e2) => HideTooltip();
            // Skips selection changes caused by reloading the source, sorting, setting the
            // selection in code or clearing it, so MakeFilesInfo runs only for selections the user
            // makes.
            selGrid.DataGrid.SelectionChanged += (s, e3) =>
            {
                if (selGrid.InIniSource || selGrid.InSort || selGrid.InSetSelection || _inClearSelection)
                {
                    return;
                }
                MakeFilesInfo();
            };
            selGrid.DataGrid.ColumnWidthChanged += SelGridColumnWidthChanged;
            // Only the Return key is sent to SelectableGridHelper; every other key keeps the
            // grid's default handling.
            selGrid.DataGrid.KeyDown += (s, e5) =>
            {
                if (e5.KeyCode == Keys.Return)
                {
                    SelectableGridHelper.HandleEnterKey<FileIconView>(selGrid, e5);
                }
            };
            // Selection colors follow focus, so the grid that has focus shows a different
            // highlight.
            selGrid.DataGrid.LostFocus += (s, e6) => DataGridViewExtension.SetNotFocusedSelectionColors(selGrid.DataGrid);
            selGrid.DataGrid.GotFocus += (s, e6) => DataGridViewExtension.SetFocusedSelectionColors(selGrid.DataGrid);
            // Sorting reorders rows, so the opened-files date type is applied again; this is
            // skipped while _openedFilesManager is still null.
            selGrid.DataGrid.Sorted += (s, e7) =>
            {
                if (_openedFilesManager != null)
                {
                    _dataGridPropsDepend.OnOpenedFilesDatesType(_openedFilesManager, OpenedFilesDatesToTypeHolder.GetFromComboBox(cmbOpenDateType));
                }
            };

            // Reloads the grid with the matching subset of _source and leaves _source itself
            // unchanged, so an empty filter text brings back every file.
            ucCltxtWinFilterFileName.Filter += (s, e2) =>
            {
                SelectableGridHelper.ReInitSource<FileIconView>(selGrid, _source.Where(GetFileNameFilter(e2.FilterText)).ToList(), _bindingListFactory);
            };

            // Adds one Copy child and one Move child for each ConfirmType whose description is not
            // empty, in the order the helper returns them; members with an empty description get
            // no menu item.
            foreach (Tuple<ConfirmType, string> confirm in EnumHelper.GetEnumDescriptionsSource<ConfirmType>().Where(tpl => tpl.Item2 != string.Empty))
            {
                AddToolStripConfirmMenu(ToolStripMenuItemCopy, (path, conf) => new CopyOperation(path, conf), confirm.Item1, confirm.Item2);
                AddToolStripConfirmMenu(ToolStripMenuItemMove, (path, conf) => new MoveOperation(path, conf), confirm.Item1, confirm.Item2);
            }
            // Copy-then-delete gets no CheckNo item.
            foreach (Tuple<ConfirmType, string> confirm in EnumHelper.GetEnumDescriptionsSource<ConfirmType>().Where(tpl => tpl.Item2 != string.Empty && tpl.Item1 != ConfirmType.CheckNo))
            {
                AddToolStripConfirmMenu(ToolStripMenuItemCopyDel, (path, conf) => new CopyDelOperation(path, conf), confirm.Item1, confirm.Item2);
            }

            // Each command menu starts with the confirm type saved in settings already checked.
            // The shortcut goes on that checked child, so a key press repeats the chosen mode. F5,
            // F6, F8 and F9 must stay the same as in GetShortcutByParentToolStrip, which moves
            // them when the choice changes.
            // Mono takes a menu item's shortcut only once the item is laid out in its drop-down.
            foreach (var menu in new[] { ToolStripMenuItemCopy, ToolStripMenuItemMove, ToolStripMenuItemCopyDel })
                menu.DropDown.PerformLayout();
            // The saved setting is an integer cast to ConfirmType; EnsureConfirmChosen receives it
            // as the mode to have checked.
            ToolStripMenuItemHelper.EnsureConfirmChosen(ToolStripMenuItemCopy, (ConfirmType)Properties.Settings.Default.CopyConfirmType);
            ToolStripMenuItemHelper.GetFirstChildChecked(ToolStripMenuItemCopy).ShortcutKeys = Keys.F5;
            ToolStripMenuItemHelper.EnsureConfirmChosen(ToolStripMenuItemMove, (ConfirmType)Properties.Settings.Default.MoveConfirmType);
            ToolStripMenuItemHelper.GetFirstChildChecked(ToolStripMenuItemMove).ShortcutKeys = Keys.F6;
            ToolStripMenuItemHelper.EnsureConfirmChosen(ToolStripMenuItemCopyDel, (ConfirmType)Properties.Settings.Default.CopyDelConfirmType);
            ToolStripMenuItemHelper.GetFirstChildChecked(ToolStripMenuItemCopyDel).ShortcutKeys = Keys.F9;

            // Delete takes a bool instead of a ConfirmType, so it gets exactly two children,
            // confirm (true) and then no confirm (false); the bool is stored in each child's Tag.
            AddToolStripConfirmMenu(ToolStripMenuItemDel, (path, needConfirm) => new DelOperation(path, needConfirm), true);
            AddToolStripConfirmMenu(ToolStripMenuItemDel, (path, needConfirm) => new DelOperation(path, needConfirm), false);
            ToolStripMenuItemDel.DropDown.PerformLayout();
            // Confirmation on (true) is the Delete mode passed to EnsureConfirmChosen here, before
            // the checked child gets F8.
            ToolStripMenuItemHelper.EnsureConfirmChosen(ToolStripMenuItemDel, true);
            ToolStripMenuItemHelper.GetFirstChildChecked(ToolStripMenuItemDel).ShortcutKeys = Keys.F8;

            _operHandler = new DataGridUserDelRowHandler(dgvOperation, "команды");

            // The registry tuning runs once and is then marked done in settings. NoUpdate and
            // Update both save the flag, and NoUpdate includes an unexpected exe name. NoIE, or
            // any exception that is swallowed here, leaves the flag false, so the next start tries
            // again.
            if (!Properties.Settings.Default.WebBrowserEnhanced)
            {
                try
                {
                    switch (SetBrowserFeatureControl())
                    {
                        case IEFeatureUpdate.NoUpdate:
                            Properties.Settings.Default.WebBrowserEnhanced = true;
                            Properties.Settings.Default.Save();
                            break;
                        case IEFeatureUpdate.Update:
                            Properties.Settings.Default.WebBrowserEnhanced = true;
                            Properties.Settings.Default.Save();
                            break;
                        case IEFeatureUpdate.NoIE:
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }

            // Tuples compare by their first item and then their second, so favourites are ordered
            // by path and, for equal paths, by alias.
            List<Tuple<string, string>> favors = _favorFolderService.GetAllViews()
                .Select(tf => new Tuple<string, string>(tf.Path, tf.Alias))
                .OrderBy(tpl => tpl)
                .ToList();
            cmbFavors.SetTupleSource<string>(favors);

            // The edit and delete buttons turn off once the last operation row is removed.
            dgvOperation.RowsRemoved += (s, e3) =>
            {
                toolStripButtonEditOper.Enabled = toolStripButtonDelete.Enabled = dgvOperation.Rows.Count != 0;
            };
            // Sets the unfocused colors at the start, because GotFocus and LostFocus only change
            // colors from the first focus change on.
            DataGridViewExtension.SetNotFocusedSelectionColors(dgvOperation);
            dgvOperation.LostFocus += (s, e6) => DataGridViewExtension.SetNotFocusedSelectionColors(dgvOperation);
            dgvOperation.GotFocus += (s, e6) => DataGridViewExtension.SetFocusedSelectionColors(dgvOperation);

            // The dates of the opened-files filter: the codes of OpenedFilesDatesToTypeHolder or days.
            cmbOpenDateType.SetComboTupleSource(new List<Tuple<int, string>>
            {
                new Tuple<int, string>(OpenedFilesDatesToTypeHolder.NOMATTER, "не важно"),
                new Tuple<int, string>(OpenedFilesDatesToTypeHolder.NOW, "сегодня"),
                new Tuple<int, string>(OpenedFilesDatesToTypeHolder.ANYTIME, "когда-либо"),
                new Tuple<int, string>(OpenedFilesDatesToTypeHolder.NEVER, "никогда"),
                new Tuple<int, string>(OpenedFilesDatesToTypeHolder.WEEK, "более недели назад"),
                new Tuple<int, string>(OpenedFilesDatesToTypeHolder.MONTH, "более месяца назад"),
            });
            // Unlike the Sorted handler, this one passes _openedFilesManager without checking it
            // for null.
            cmbOpenDateType.SelectedIndexChanged += (s, e5) =>
            {
                _dataGridPropsDepend.OnOpenedFilesDatesType(_openedFilesManager, OpenedFilesDatesToTypeHolder.GetFromComboBox(cmbOpenDateType));
            };

            // The saved integer is cast straight to FormWindowState.
            WindowState = (FormWindowState)Properties.Settings.Default.MainFormState;
            ucFolderDlgSource.PathReplacer = PathReplacer;
            toolStripButtonFixCommands.Checked = Properties.Settings.Default.FixCommands;
            toolStripButtonShowStatFilter.ToolTipText = "Показать " + OPENED_FILES_FILTER_CORE;
            _isLoading = false;
        }

        /// <summary>
        /// Reports what SetBrowserFeatureControl did: nothing to change (or a process not matched
        /// by name), values written, or no emulation mode found.
        /// </summary>
        private enum IEFeatureUpdate
        {
            NoUpdate,
            Update,
            NoIE
        }

        /// <summary>
        /// Only the two exe names checked here are handled. It takes the emulation mode from
        /// RegistryHelper, builds the wanted value for each feature, and writes only the values
        /// that differ from what is stored. It returns Update if at least one write happened.
        /// </summary>
        private IEFeatureUpdate SetBrowserFeatureControl()
        {
            string appName = Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            // The comparison ignores case; any other process name returns NoUpdate without reading
            // or writing the registry.
            if (string.Compare(appName, "PlaneFileDistributor.vshost.exe", true) != 0
                && string.Compare(appName, "PlaneFileDistributor.exe", true) != 0)
            {
                return IEFeatureUpdate.NoUpdate;
            }

            uint emulationMode = RegistryHelper.GetBrowserEmulationMode();
            // uint.MaxValue from the helper is the signal used here for no browser, and it stops
            // the method before any write.
            if (emulationMode == uint.MaxValue)
            {
                return IEFeatureUpdate.NoIE;
            }

            // The capacity of 30 is only a size hint. The 24 entries below fit in it without
            // growing.
            Dictionary<string, uint> features = new Dictionary<string, uint>(30);
            // The emulation value comes from the helper at run time; every other feature below has
            // a fixed 0 or 1.
            features.Add("FEATURE_BROWSER_EMULATION", emulationMode);
            features.Add("FEATURE_AJAX_CONNECTIONEVENTS", 1u);
            features.Add("FEATURE_ENABLE_CLIPCHILDREN_OPTIMIZATION", 1u);
            features.Add("FEATURE_MANAGE_SCRIPT_CIRCULAR_REFS", 1u);
            features.Add("FEATURE_DOMSTORAGE", 1u);
            features.Add("FEATURE_GPU_RENDERING", 1u);
            features.Add("FEATURE_IVIEWOBJECTDRAW_DMLT9_WITH_GDI", 0u);
            features.Add("FEATURE_DISABLE_LEGACY_COMPRESSION", 1u);
            features.Add("FEATURE_LOCALMACHINE_LOCKDOWN", 0u);
            features.Add("FEATURE_BLOCK_LMZ_OBJECT", 0u);
            features.Add("FEATURE_BLOCK_LMZ_SCRIPT", 0u);
            features.Add("FEATURE_DISABLE_NAVIGATION_SOUNDS", 1u);
            features.Add("FEATURE_SCRIPTURL_MITIGATION", 1u);
            features.Add("FEATURE_SPELLCHECKING", 0u);
            features.Add("FEATURE_STATUS_BAR_THROTTLING", 1u);
            features.Add("FEATURE_TABBED_BROWSING", 1u);
            features.Add("FEATURE_VALIDATE_NAVIGATE_URL", 1u);
            features.Add("FEATURE_WEBOC_DOCUMENT_ZOOM", 1u);
            features.Add("FEATURE_WEBOC_POPUPMANAGEMENT", 0u);
            features.Add("FEATURE_WEBOC_MOVESIZECHILD", 1u);
            features.Add("FEATURE_ADDON_MANAGEMENT", 0u);
            features.Add("FEATURE_WEBSOCKET", 1u);
            features.Add("FEATURE_WINDOW_RESTRICTIONS", 0u);
            features.Add("FEATURE_XMLHTTP", 1u);

            // Becomes true on the first value that has to be written and never goes back to false;
            // for example, two stale features give Update.
            bool updated = false;
            foreach (KeyValuePair<string, uint> feature in features)
            {
                // Features whose stored value already matches are left alone, so a second run on
                // the same machine returns NoUpdate.
                if (!RegistryHelper.IsKeyValueCorrect(feature.Key, appName, feature.Value))
                {
                    SetBrowserFeatureControlKey(feature.Key, appName, feature.Value);
                    updated = true;
                }
            }
            return updated ? IEFeatureUpdate.Update : IEFeatureUpdate.NoUpdate;
        }

        /// <summary>
        /// CreateSubKey opens the key under HKCU, or creates it if missing. The value name is the
        /// exe file name and the data is a DWORD, and the key is closed when the using block ends.
        /// </summary>
        private void SetBrowserFeatureControlKey(string feature, string appName, uint value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(
                RegistryHelper.IE_KEY + feature,
                RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                key.SetValue(appName, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Scales the icon's bitmap to 32x32. The temporary bitmap is disposed, and the returned
        /// Bitmap is a new image the caller owns.
        /// </summary>
        private Image EnlargeIcon(Icon ico)
        {
            using (var icoBitmap = ico.ToBitmap())
            {
                return new Bitmap(icoBitmap, new Size(32, 32));
            }
        }

        /// <summary>
        /// Returns null when the shell item cannot be made, the item has no image factory, no
        /// thumbnail exists, or any exception occurs. THUMBNAILONLY means a file without a
        /// thumbnail does not get an icon instead.
        /// </summary>
        public Image GetThumbnail(string FFileName, Size thumbSize)
        {
            Image image = null;
            try
            {
                AK.Utility.Shell.IShellItem shellItem = AK.Utility.Shell.ShellItem.GetItem(FFileName);
                try
                {
                    IShellItemImageFactory imageFactory = shellItem as IShellItemImageFactory;
                    if (imageFactory != null)
                    {
                        IntPtr hBitmap;
                        imageFactory.GetImage(thumbSize, AK.Utility.Shell.SIIGBF.SIIGBF_THUMBNAILONLY, out hBitmap);
                        if (hBitmap == IntPtr.Zero)
                        {
                            // Returning here still runs the outer finally, so the shell item is
                            // released.
                            return image;
                        }
                        try
                        {
                            // The clone owns its own pixels, so it remains valid after the wrapper
                            // is disposed and the HBITMAP is deleted in finally.
                            using (var fromHandle = ImageHelperForms.FromHBitmapWithAlpha(hBitmap))
                                image = (Image)fromHandle.Clone();
                        }
                        finally
                        {
                            AK.Utility.Windows.DeleteObject(hBitmap);
                        }
                    }
                    return image;
                }
                finally
                {
                    // Releases the COM shell item on every path that gets this far, including
                    // exceptions raised by GetImage.
                    Marshal.ReleaseComObject(shellItem);
                }
            }
            catch (Exception)
            {
            }
            return image;
        }

        /// <summary>
        /// A null or empty filter lets every file through; otherwise it is a case-insensitive
        /// substring match, so "ab" matches "CAB.txt".
        /// </summary>
        private Func<FileIconView, bool> GetFileNameFilter(string filterText)
        {
            return fiv => string.IsNullOrEmpty(filterText)
                || fiv.GetFileName().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Delete overload: the caption comes from GetConfirmText, and the Tag holds the bool that
        /// ToolStripMenuItemDel_Click reads back. A click first makes this child the only checked
        /// one, then adds a delete operation for PrevPath.
        /// </summary>
        private void AddToolStripConfirmMenu(ToolStripMenuItem parent, Func<string, bool, OperationBase> funcOper, bool needConfirm)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(OperationBase.GetConfirmText(needConfirm))
            {
                Tag = needConfirm,
                CheckOnClick = true
            };
            item.Click += (s, e) =>
            {
                ToolStripOnlyOneCheckedHandler(s);
                AddOperation(funcOper(ucFolderDlgSource.PrevPath, needConfirm));
            };
            parent.DropDownItems.Add(item);
        }

        /// <summary>
        /// ConfirmType overload used for Copy, Move and Copy-then-delete; the Tag holds the
        /// ConfirmType, and a click fixes the choice before adding the operation.
        /// </summary>
        private void AddToolStripConfirmMenu(ToolStripMenuItem parent, Func<string, ConfirmType, OperationBase> funcOper, ConfirmType confType, string confName)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(confName)
            {
                Tag = confType,
                CheckOnClick = true
            };
            item.Click += (s, e) =>
            {
                ToolStripOnlyOneCheckedHandler(s);
                AddOperation(funcOper(ucFolderDlgSource.PrevPath, confType));
            };
            parent.DropDownItems.Add(item);
        }

        /// <summary>
        /// With CheckOnClick the item has already flipped when Click runs. If it is now checked,
        /// the siblings are unchecked, the parent caption is reset and the shortcut moves to this
        /// item. If it is now unchecked, meaning it was clicked while already chosen, it is checked
        /// again so the group never ends up empty.
        /// </summary>
        private void ToolStripOnlyOneCheckedHandler(object sender)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                ToolStripMenuItemHelper.ResetParentCaption(item);
                ToolStripMenuItemHelper.UncheckChildItems(item);
                SetShortcutByParentToolStrip(item);
            }
            else
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// Every item in the drop-down must be a ToolStripMenuItem or the cast throws; each sibling
        /// loses its shortcut first, so only the chosen child keeps the key.
        /// </summary>
        private void SetShortcutByParentToolStrip(ToolStripMenuItem childItem)
        {
            foreach (ToolStripMenuItem item in ((ToolStripMenuItem)childItem.OwnerItem).DropDownItems
                .Cast<ToolStripMenuItem>()
                .Where(mi => mi != childItem))
            {
                item.ShortcutKeys = Keys.None;
            }
            childItem.ShortcutKeys = GetShortcutByParentToolStrip(childItem);
        }

        /// <summary>
        /// Maps the parent menu to its key; a parent other than the four command menus throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private Keys GetShortcutByParentToolStrip(ToolStripMenuItem childItem)
        {
            if (childItem.OwnerItem.Equals(ToolStripMenuItemCopy))
            {
                return Keys.F5;
            }
            if (childItem.OwnerItem.Equals(ToolStripMenuItemMove))
            {
                return Keys.F6;
            }
            if (childItem.OwnerItem.Equals(ToolStripMenuItemDel))
            {
                return Keys.F8;
            }
            if (childItem.OwnerItem.Equals(ToolStripMenuItemCopyDel))
            {
                return Keys.F9;
            }
            throw new ArgumentOutOfRangeException("childItem");
        }

        /// <summary>
        /// Clicking the parent itself makes sure a mode is chosen, falling back to DefConfirmType,
        /// and then queues a copy with the mode of the checked child.
        /// </summary>
        private void ToolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ToolStripMenuItemHelper.EnsureConfirmChosen(item, DefConfirmType);
            AddOperation(new CopyOperation(ucFolderDlgSource.PrevPath, GetConfirmTypeByChildToolStrip(item)));
        }

        private void ToolStripMenuItemMove_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ToolStripMenuItemHelper.EnsureConfirmChosen(item, DefConfirmType);
            AddOperation(new MoveOperation(ucFolderDlgSource.PrevPath, GetConfirmTypeByChildToolStrip(item)));
        }

        private void ToolStripMenuItemCopyDel_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ToolStripMenuItemHelper.EnsureConfirmChosen(item, DefConfirmType);
            AddOperation(new CopyDelOperation(ucFolderDlgSource.PrevPath, GetConfirmTypeByChildToolStrip(item)));
        }

        /// <summary>
        /// Relies on Load having checked a Delete child; that child's Tag is unboxed as the bool
        /// that controls confirmation.
        /// </summary>
        private void ToolStripMenuItemDel_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ToolStripMenuItem checkedChild = ToolStripMenuItemHelper.GetFirstChildChecked(item);
            AddOperation(new DelOperation(ucFolderDlgSource.PrevPath, (bool)checkedChild.Tag));
        }

        /// <summary>
        /// Adds the operation to the bound list and makes it the current row. The first time an
        /// operation is added after an apply, this also hides the log.
        /// </summary>
        private void AddOperation(OperationBase oper)
        {
            EnsureOperationDataSourceExists();
            // _isFirstOper is true only while the very first row is being added and made current.
            // Handlers fired by Add or by GoToNewOperation (Mono's grid moves to the row only
            // there) can use it to spot the first operation, whose files are the ticked ones.
            _isFirstOper = dgvOperation.Rows.Count == 0;
            ((SortableBindingList2<OperationBase>)dgvOperation.DataSource).Add(oper);
            GoToNewOperation();
            _isFirstOper = false;
            if (_afterApply)
            {
                _ucContainer.HideControl(TxtLog);
                _afterApply = false;
            }
        }

        /// <summary>
        /// _inNewOperation stays true while the new last row is made current and selected. The
        /// first row takes its FilesBefore from the ticked files. Later rows are activated in the
        /// container and have their files brought up to date instead.
        /// </summary>
        private void GoToNewOperation()
        {
            _inNewOperation = true;
            dgvOperation.CurrentCell = dgvOperation.Rows[dgvOperation.Rows.Count - 1].Cells["Name"];
            dgvOperation.Rows[dgvOperation.Rows.Count - 1].Selected = true;
            if (dgvOperation.Rows.Count > 1)
            {
                OperationBase oper = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;
                _ucContainer.Activate(oper);
                ActualizeFiles(dgvOperation.CurrentRow);
                ManageNotAccessableFiles();
            }
            else
            {
                OperationBase oper = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;
                oper.FilesBefore = _source.Where(fiv => fiv.Checked).Select(fiv => fiv.GetFileName()).ToList();
                dgvOperation.Refresh();
            }
            _inNewOperation = false;
        }

        /// <summary>
        /// Creates the empty bound list and the operation layout together, only the first time an
        /// operation is added.
        /// </summary>
        private void EnsureOperationDataSourceExists()
        {
            if (dgvOperation.DataSource == null)
            {
                dgvOperation.DataSource = new SortableBindingList2<OperationBase>(new List<OperationBase>(), false);
                IniOperationLayout();
            }
        }
    }
}
