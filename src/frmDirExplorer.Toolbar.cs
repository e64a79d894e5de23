/*
 * Handles the form's toolbar, menu and keyboard actions: editing the file operations bound to
 * dgvOperation, showing an icon-and-text popup kept on screen, the favourite and target folder
 * windows, the view-mode toggle buttons, cancelling work, and renaming or opening ticked files.
 * Most handlers share the same state: _source holds the listed files with their Checked ticks,
 * dgvOperation rows are OperationBase objects whose FilesBefore lists file names, and
 * ucFolderDlgSource.PrevPath is the folder they refer to. Renames write new names back into
 * FilesBefore so commands keep pointing at existing files. Popup calls must run
 * EnsurePopupPanelInit before ShowTooltip, which uses PopupPanel directly.
 */
using AK.Data;
using AK.Utility;
using AK.Utility.ReflectExtensions;
using AK.WinForms.Messages;
using AK.WinForms.Utility.Extensions;
using AK.WinForms.Utility.Sort;
using AK.WinForms.Utility.UserControls;
using FilePageNavigator.Common;
using FilePageNavigator.Operations;
using FilePageNavigator.Properties;
using FilePageNavigator.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using FilePageNavigator.Extensions;
using AK.Utility.PropertyNameExtensions;
using static FilePageNavigator.Extensions.ToolStripMenuItemHelper;

namespace FilePageNavigator
{
	public partial class frmDirExplorer : Form
	{
		/// <summary>
		/// The sender is cast to AutoCompleteProvider, so this handler must only be attached to
		/// such providers or the cast throws. It sets the menu font and turns on the file system,
		/// environment variable and custom sources, and never sets e.Cancel, so the lookup always
		/// goes ahead.
		/// </summary>
		private static void BeforeSourcesLookup(
			object sender,
			System.ComponentModel.CancelEventArgs e)
		{
			var autoCompleteProvider = (AutoCompleteProvider)sender;

			autoCompleteProvider.Font = SystemFonts.MenuFont;
			autoCompleteProvider.UseFileSystemSource = true;
			autoCompleteProvider.UseEnvironmentVariablesSource = true;
			autoCompleteProvider.UseCustomSource = true;
		}

		/// <summary>
		/// Builds a fixed list of operations and binds it through SortableBindingList2. A binding
		/// exception is only printed to debug output, and the grid is redrawn either way.
		/// </summary>
		private void TestOperations()
		{
			List<OperationBase> operations = new List<OperationBase>();
			operations.Add(new CopyOperation("Copy"));

			operations.Add(new DelOperation("Del"));

			operations.Add(new CopyOperation("Copy"));

			try
			{
				this.dgvOperation.DataSource = new SortableBindingList2<OperationBase>(operations, false);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Print(ex.Message);
			}

			this.dgvOperation.Refresh();
		}

		private void btnAddFIV_Click(object sender, EventArgs e)
		{
		}

		private void dgvOperation_DoubleClick(object sender, EventArgs e)
		{
			this.EditOperation();
		}

		/// <summary>
		/// Реагирует на Click по кнопкам на тулбаре, редактирующих операции обработки файлов.
		/// </summary>
		private void EditOperation()
		{
			// cTypes stays null for every operation type except CopyDelOperation, and null is what
			// frmOperation then receives.
			List<ConfirmType> cTypes = null;

			// With no current row, such as an empty grid, there is nothing to edit.
			if (this.dgvOperation.CurrentRow == null)
			{
				return;
			}

			var curOperation = (OperationBase)this.dgvOperation.CurrentRow.DataBoundItem;

			// Delete operations get no editing dialog. The checks compare exact types with
			// GetType, so a subclass of these types matches none of the branches and gets no icon.
			if (curOperation.GetType() == typeof(DelOperation))
			{
				return;
			}

			Icon iconOperation = null;
			// When no type matches, iconOperation stays null and the dialog keeps its own icon,
			// because ShowIcon is only set together with the icon.
			if (curOperation.GetType() == typeof(CopyOperation))
			{
				iconOperation = ToolStripMenuItemCopy.GetIconFromImage();
			}

			if (curOperation.GetType() == typeof(MoveOperation))
			{
				iconOperation = ToolStripMenuItemMove.GetIconFromImage();
			}

			if (curOperation.GetType() == typeof(CopyDelOperation))
			{
				// For copy-and-delete only CheckReplace is offered on a match: as in its menu, which
				// has no CheckNo item, since it has no executor for CheckNo.
				cTypes = new List<ConfirmType> { ConfirmType.CheckReplace };
				iconOperation = ToolStripMenuItemCopyDel.GetIconFromImage();
			}

			frmOperation frmOepration = new frmOperation(curOperation, cTypes);
			if (iconOperation != null)
			{
				frmOepration.Icon = iconOperation;
				frmOepration.ShowIcon = true;
			}

			// On OK the grid is only redrawn so it shows the bound operation's current values.
			if (frmOepration.ShowDialog(this) == DialogResult.OK)
			{
				this.dgvOperation.Refresh();
			}
			else
			{
				// On any other result, if the dialog reports a change, just ConfType and
				// NeedConfirm are copied from the dialog's IniObj onto the bound operation before
				// redrawing.
				if (frmOepration.WasChanged())
				{
					((OperationBase)this.dgvOperation.CurrentRow.DataBoundItem).CopyPropertyFrom(frmOepration.IniObj, "ConfType");
					((OperationBase)this.dgvOperation.CurrentRow.DataBoundItem).CopyPropertyFrom(frmOepration.IniObj, "NeedConfirm");
					this.dgvOperation.Refresh();
				}
			}
		}

		private void toolStripButtonEditOper_Click(object sender, EventArgs e)
		{
			this.EditOperation();
		}

		private void toolStripButtonAbout_Click(object sender, EventArgs e)
		{
			var frmAbout = new About();
			frmAbout.ShowDialog();
		}

		private void toolStripButtonLog_Click(object sender, EventArgs e)
		{
			// Process.Start with a file path hands it to the program the shell associates with it.
			// Until the log exists, the user is told to run at least one command.
			if (!File.Exists(SimpleLogger.Filename))
			{
				MsgBoxHelper.MsgInform("Лог-файла пока не существует. Выполните хотя бы одну команду.");
				return;
			}
			Process.Start(SimpleLogger.Filename);
		}

		private void dgvOperation_MouseHover(object sender, EventArgs e)
		{
		}

		private void dgvOperation_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void dgvOperation_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Creates the popup once and reuses it. SetBounds with x at -32767 and a 1x1 size keeps it
		/// off screen until Show places it. The VisibleChanged handler clears the icon whenever the
		/// popup hides, so the next showing never carries the previous file's image. A disposed
		/// popup is not recreated here, so callers check disposal themselves.
		/// </summary>
		private void EnsurePopupPanelInit()
		{
			if (this.PopupPanel == null)
			{
				this.PopupPanel = new PopupForm();
				this.PopupPanel.SetBounds(-32767, 0, 1, 1);
				this.PopupPanel.VisibleChanged += (sender, e) =>
				{
					if (!this.PopupPanel.Visible)
					{
						this.PopupPanel.IconBox.Image = null;
					}
				};
			}
			else
			{
				if (this.PopupPanel.IsDisposed || this.PopupPanel.Disposing)
					return;
			}
		}

		// Получение иконки асинхронно
		private async Task ShowToolTip(string text, Task<Image> imgTask, int x, int y,
			string fullFilePath)
		{
			// Setup popup
			this.EnsurePopupPanelInit();

			// The image task is awaited before the icon is set, so the popup text appears only
			// once the image is ready. SetIcon receives the popup's own current IconTicket.
			var popupPosition = new Point(x, y);

			// Set popup background icon
			Image img = await imgTask;

			this.PopupPanel.SetIcon(img, this.PopupPanel.IconTicket);

			this.ShowTooltip(text, popupPosition);
		}

		private void ShowToolTip(string text, Image img, int x, int y)
		{
			// Hiding first also clears the icon through the VisibleChanged handler. A null img
			// therefore leaves the popup with no icon, not the old one.
			this.HideTooltip();

			// Setup popup
			this.EnsurePopupPanelInit();
			if (this.PopupPanel.IsDisposed || this.PopupPanel.Disposing)
			{
				return;
			}

			var popupPosition = new Point(x, y);

			// Set popup background icon
			if (img != null)
			{
				this.PopupPanel.SetIcon(img, this.PopupPanel.IconTicket);
			}

			this.ShowTooltip(text, popupPosition);
		}

		/// <summary>
		/// The text is set before the position is worked out, because TransformPopupPosition
		/// measures the popup's PreferredSize.
		/// </summary>
		private void ShowTooltip(string text, Point popupPosition)
		{
			// Set popup text
			this.PopupPanel.ItemLabel.Text = text;

			// Transform position
			popupPosition = this.TransformPopupPosition(popupPosition, this.PopupPanel);

			// Show popup
			this.PopupPanel.Show(popupPosition);
		}

		/// <summary>
		/// Moves the popup inside the bounds of the screen under the point: if it runs past the
		/// right edge its right side is put one pixel inside that edge, never left of the screen's
		/// left edge, and if it runs past the bottom it is placed above the cursor by the cursor height,
		/// the popup height and 8 pixels.
		/// </summary>
		private Point TransformPopupPosition(Point popupPosition, Control ctrl)
		{
			// Transform popup position to fit screen
			Rectangle workArea = Screen.FromPoint(popupPosition).Bounds;
			Size previewSize = ctrl.PreferredSize;

			// Left = right - width
			if (popupPosition.X + previewSize.Width > workArea.Right)
			{
				// Example: screen from 0 to 1920, popup 300 wide, X = 1800; 1800 + 300 = 2100 >
				// 1920, so X = 1920 - 300 - 1 = 1619.
				popupPosition.X = workArea.Right - previewSize.Width - 1;
			}

			// if Right > width, Right = width
			if (popupPosition.X < workArea.Left)
			{
				// This applies when the popup is wider than the screen and the step above pushed X
				// past the left edge.
				popupPosition.X = workArea.Left;
			}

			// if Bottom > height, Top = Top - height - CURSOR.realHeight
			if (popupPosition.Y + previewSize.Height > workArea.Bottom)
			{
				// Example: Y = 1000, popup 200 high, screen bottom 1080; 1200 > 1080, so with a
				// cursor 32 high Y = 1000 - 32 - 200 - 8 = 760.
				popupPosition.Y = popupPosition.Y - Cursor.Current.GetRealHeight() - previewSize.Height - 8;
			}

			// Return result
			return popupPosition;
		}

		/// <summary>
		/// Does nothing if no popup was ever created, its handle does not exist yet, or it is
		/// disposed or being disposed. Resize and Deactivate call it so the popup does not stay at
		/// a stale place.
		/// </summary>
		public void HideTooltip()
		{
			if (this.PopupPanel != null)
			{
				if (this.PopupPanel.IsHandleCreated && (!this.PopupPanel.IsDisposed && !this.PopupPanel.Disposing))
				{
					this.PopupPanel.Hide();
				}
			}
		}

		private void toolStripButtonCancel_Click(object sender, EventArgs e)
		{
			// https://docs.microsoft.com/en-us/dotnet/standard/threading/cancellation-in-managed-threads

			_cts.Cancel();
			// Cancel only signals the token; the running commands stop when they observe it, so
			// the status text says the cancel is being processed. The button is hidden so it
			// cannot be pressed again.
			this.SetStatusBarText("Отмена выполнения команд обрабатывается.");

			this.toolStripButtonCancel.Visible = false;
		}

		private void toolStripButtonAddCurToFavor_Click(object sender, EventArgs e)
		{
			// Only after OK is the returned view added to the list from GetAllViews, and then
			// SaveChanges is called and the combo box is refilled.
			List<TargetFolderView> favorFolders = _favorFolderService.GetAllViews();


			var newFavFolder = new TargetFolderView
			{
				Alias = this.ucFolderDlgSource.Path.ClipToLastString("\\"),
				Path = this.ucFolderDlgSource.Path,
			};

			// Has dialogresult and new TargetFolder with exist path
			var res = frmFolder.ShowDialogAddNew(favorFolders, newFavFolder, ((ToolStripItem)sender).GetIconFromImage());
			if (res.Item1 == DialogResult.OK)
			{
				favorFolders.Add(res.Item2);
				_favorFolderService.SaveChanges();
				// новый путь добавляется в список
				this.RefreshFavorSource();
			}
		}

		private void RefreshFavorSource()
		{
			// Tuple<string, string> compares Item1 first and then Item2, so favourites are ordered
			// by path, then by alias.
			var favFolders = _favorFolderService.GetAllViews().
				Select(tf => new Tuple<string, string>(tf.Path, tf.Alias)).
				OrderBy(a => a).ToList();

			// Refilling selects the first favourite, which must not navigate (as in Load).
			this.cmbFavors.SelectedValueChanged -= this.cmbFavors_SelectedValueChanged;
			this.cmbFavors.SetTupleSource(favFolders);
			this.cmbFavors.SelectedValueChanged += this.cmbFavors_SelectedValueChanged;
		}

		private void toolStripButtonShowFavor_Click(object sender, EventArgs e)
		{
			var probeTFV = new TargetFolderView();
			// The alias property name is taken from a lambda over a probe instance and used as the
			// ascending sort column.
			string aliasPropName = this.PropertyName(() => probeTFV.Alias);

			var ucTargetFolders = new ucTargetFolders(_favorFolderService, aliasPropName, ListSortDirection.Ascending);
			ucTargetFolders.SelectedInfoVisible = false;
			ucTargetFolders.FolderPathReplacer = this.PathReplacer;
			// Any add, edit or delete in the favourites window refills the favourites combo box.
			ucTargetFolders.AfterEdit += (s, e2) =>
			{
				this.RefreshFavorSource();
			};

			ucTargetFolders.AfterAdd += (s, e2) =>
			{
				this.RefreshFavorSource();
			};

			ucTargetFolders.AfterDelete += (s, e2) =>
			{
				this.RefreshFavorSource();
			};
			ucTargetFolders.MoveToCurFolderPath += (s, e7) =>
			{
				this.MoveToCurTargetFolderPath(s, e7);
				// The hosting lookup form is closed only when the move succeeded, so on failure
				// the user stays in the list.
				if (e7.MoveResult)
				{
					var frm = ((Control)s).FindForm();
					frm.Close();
				}
			};

			var frmLookup = new frmLookup();
			frmLookup.Icon = Resources.Fav_star_256;
			frmLookup.Text = "Избранное";
			frmLookup.AddLookupControl(ucTargetFolders);
			frmLookup.ShowDialog();
		}

		private void cmdShowFavor_Click(object sender, EventArgs e)
		{
			cmbFavors.DroppedDown = true;
		}

		private void cmbFavors_SelectedValueChanged(object sender, EventArgs e)
		{
			// Selections made while the form is loading must not navigate.
			if (this._isLoading)
			{
				return;
			}

			this.ucFolderDlgSource.ChangePath(this.cmbFavors.GetSelectedValue<string>());
		}

		private void toolStripButtonShowTargets_Click(object sender, EventArgs e)
		{
			// A new XMLTargetFolderService over Folders.xml is made for each opening. The sort
			// column and direction come from saved settings, with the stored direction cast to
			// ListSortDirection.
			var ucTargetFolders = new ucTargetFolders(new XMLTargetFolderService("Folders.xml"),
				_folderTagService, null, null,
			   Settings.Default.TargetFoldersSortColumn, (ListSortDirection)Settings.Default.TargetFoldersSortDirection,
			   FilePageNavigator.ucTargetFolders.Mode.Lookup);


			ucTargetFolders.FolderPathReplacer = this.PathReplacer;
			// Edits pass the old and new folder objects so operations can be updated. Deletes
			// remove operations for the deleted folders, and additions go to _ucContainer as an
			// Add.
			ucTargetFolders.AfterEdit += (s, e2) =>
			{
				UpdateFolderOperations(e2.IniObj, e2.CurObj);
			};

			ucTargetFolders.AfterDelete += (s, e3) =>
			{
				DeleteFoldersOperationsAndRefresh(e3.TargetDelsFolders);
			};

			ucTargetFolders.AfterAdd += (s, e4) =>
			{
				_ucContainer.EditObject(null, e4.NewObj, ucContainer.EditType.Add);
			};

			// The tag handlers are attached only when the container currently holds a
			// ucTargetFolders. That list is reinitialised after tags are added, edited or deleted
			// so it shows the same tags.
			ucTargetFolders containerTargetFolders = _ucContainer.GetControl<ucTargetFolders>();
			if (containerTargetFolders != null)
			{
				ucTargetFolders.AfterAddOrEditTag += (s, e5) =>
				{
					// Если добавление или редактирование тегов произошло 
					// в окне списка целевых папок, вызванном из контролла,
					// то целевой список обновляется сразу после добавления в репозиторий
					containerTargetFolders.ReInitialize();
				};

				ucTargetFolders.AfterDelTags += (s, e6) =>
				{
					containerTargetFolders.ReInitialize();
				};
			}

			ucTargetFolders.MoveToCurFolderPath += (s, e7) =>
			{
				this.MoveToCurTargetFolderPath(s, e7);
				if (e7.MoveResult)
				{
					var frm = ((Control)s).FindForm();
					frm.Close();
				}
			};

			ucTargetFolders.SelectedInfoVisible = false;

			var frmLookup = new frmLookup();
			frmLookup.Icon = this.toolStripButtonShowTargets.GetIconFromImage();
			frmLookup.Text = "Целевые папки";
			frmLookup.AddLookupControl(ucTargetFolders);
			frmLookup.ShowDialog();
		}

		/// <summary>
		/// Makes the buttons in _checkedToolStripViewList behave like radio buttons. A button that
		/// became unchecked is checked again, so one always stays checked, and false means there is
		/// no view change. A newly checked button unchecks all the others. _inCheckedViewChange
		/// makes any nested call from the CheckedChanged events those assignments raise return
		/// false. So only the outer call for a newly checked button returns true. Example: Detail
		/// is checked and Thumbnail is clicked; Detail is unchecked, its nested call returns false,
		/// and Thumbnail's call returns true.
		/// </summary>
		private bool ManageCheckedItems(ToolStripButton curMenu)
		{
			if (!curMenu.Checked)
			{
				if (_inCheckedViewChange)
				{
					return false;
				}
				_inCheckedViewChange = true;
				curMenu.Checked = true;
				_inCheckedViewChange = false;
				return false;
			}

			if (_inCheckedViewChange)
			{
				return false;
			}
			_inCheckedViewChange = true;
			foreach (ToolStripButton m in _checkedToolStripViewList.Where(m => m != curMenu))
			{
				m.Checked = false;
			}
			_inCheckedViewChange = false;

			return true;
		}

		private void toolStripButtonDetail_CheckedChanged(object sender, EventArgs e)
		{
			ManageCheckedItemsAndUpdateFilesList(sender, e);
		}

		private bool IsThumbnailTaskRunning()
		{
			// A thumbnail task counts as running for as long as _ctsRefreshFiles is not null.
			return this._ctsRefreshFiles != null;
		}

		private void toolStripButtonThumbnail_CheckedChanged(object sender, EventArgs e)
		{
			ManageCheckedItemsAndUpdateFilesList(sender, e);
		}

		private async Task SetImagesFilesView()
		{
			// The image dictionary for the current size mode is chosen before the rows, grid
			// source and columns are set up. Focus returns to the file grid only after the images
			// are filled.
			_curImagesDict = _dictHolder.GetDict(_imageSizeMode);
			SetRowHeight();
			ReInitFilesGridSource();
			IniFileImageColumnLayout();
			await FillAndSetImages();
			this.SetFileGridFocus();
		}

		private void toolStripButtonCancelThumbnail_Click(object sender, EventArgs e)
		{
			// The flag is set before cancelling, so code that reacts to the cancellation can tell
			// that the button caused it.
			this._cancelThumbnailByHand = true;
			this.CancelAllThumbnailTasks();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl+R is consumed here; the other shortcuts fall through to the base handler after
			// their action. Like the button, it does nothing while a folder is still loading.
			if (keyData == (Keys.R | Keys.Control))
			{
				if (this.btnRefresh.Enabled)
					this.btnRefresh_Click(null, EventArgs.Empty);
				return true;
			}

			if (keyData == (Keys.R | Keys.Alt))
			{
				// Alt+R applies the commands and then also falls through to the base handler.
				this.CmdApply_Click(null, EventArgs.Empty);
			}

			if (keyData == (Keys.Left | Keys.Alt))
			{
				this.toolStripSplitButtonNavBack.PerformButtonClick();
			}

			if (keyData == (Keys.Right | Keys.Alt))
			{
				this.toolStripSplitButtonNavForward.PerformButtonClick();
			}

			// Tab moves focus in this order: favourites button, then file name filter, then file
			// grid if it has rows, then the operation grid or the container, and from the
			// operation grid to the container. Other cases fall through to normal Tab handling.
			if (keyData == Keys.Tab)
			{
				// переходим с верха формы на файлы к номеру значения
				if (this.ActiveControl.Equals(this.cmdShowFavor))
				{
					this.ActiveControl = null; // Очищаем фокус, происходит дезактиваци
					this.ucCltxtWinFilterFileName.Focus();  // это нужно чтобы при tab курсор переходил на фильтр
					return true;
				}

				if (this.ActiveControl.Equals(this.ucCltxtWinFilterFileName))
				{
					if (this.selGrid.DataGrid.Rows.Count > 0)
					{
						this.SetFileGridFocus();
						return true;
					}
				}
				else if (this.ActiveControl.Equals(this.selGrid))
				{
					this.ActiveControl = null;

					// Если нет опреаций то переходим на ToolStrip
					if (this.dgvOperation.Rows.Count == 0)
					{
						this.ActiveControl = toolStrip1;
						this.toolStripDropDownButtonNewOperation.Select();
						this.toolStripDropDownButtonNewOperation.PerformClick();
					}
					else
					{
						this.ActiveControl = null;
						this.ActiveControl = _ucContainer;

						_ucContainer.SetFocus();
						return true;
					}
				}
				else if (this.ActiveControl.Equals(this.dgvOperation))
				{
					this.ActiveControl = null;
					this.ActiveControl = _ucContainer;

					_ucContainer.SetFocus();
					return true;
				}
			}

			// Сделано, чтобы совпадало с Del тот факт что удаляется в папку, а не существует там
			if (keyData == (Keys.Delete | Keys.Shift))
			{
				// Shift+Delete acts on the grid's selected rows, not the ticked files, in the
				// PrevPath folder. Errors go to a message box, every result log is written, and
				// the status bar shows the INFO messages. The file list is reloaded only if
				// something was deleted.
				if (this.selGrid.DataGrid.SelectedRows.Count > 0)
				{
					// Del boundItem в SimpleDeloperaion to SourseFileDIr
					var simpleDelOperation = new SimpleDelOperation(this.ucFolderDlgSource.PrevPath, true);
					simpleDelOperation.FilesBefore = this.selGrid.DataGrid.SelectedRows.Cast<DataGridViewRow>().
						Select(dgrv => ((FileIconView)dgrv.DataBoundItem).GetFileName()).ToList();
					simpleDelOperation.Modify();
					var errMsgs = simpleDelOperation.ResultMsgs.Where(rm => rm.Level == LogLevel.ERROR);
					if (errMsgs.Count() > 0)
					{
						string errMsg = errMsgs.GetResultMessage(@"При удалении");
						MsgBoxHelper.MsgErr(errMsg);
					}

					var rmBuilder = new ResultMessageTextBuilder<OperationBase>(
						new List<LogLevel> { LogLevel.INFO },
						new SimpleDelPrefixProvider());
					var logger = new SimpleLogger(true);
					foreach (var log in simpleDelOperation.ResultLogs)
					{
						logger.WriteFormattedLog(log.DtLog, log.GetLog());
					}

					this.resultStatusLabel.Text = rmBuilder.GetMsgText(
						simpleDelOperation.ResultMsgs,
						simpleDelOperation);
					if (simpleDelOperation.WasDeleted)
					{
						// Обновляем список файлов
						RefreshFiles(-2);
					}
				}
			}
			// Shift+F6 runs the same group rename as the toolbar button.
			if (keyData == (Keys.F6 | Keys.Shift))
			{
				this.GroupRenameFiles();
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void toolStripButtonRename_Click(object sender, EventArgs e)
		{
			this.GroupRenameFiles();
		}

		private void GroupRenameFiles()
		{
			// Group rename works on the ticked files, not the grid selection.
			if (this._source.Where(fiv => fiv.Checked).Count() > 0)
			{
				var frnRenamer = new frnRenamer(
					this.ucFolderDlgSource.PrevPath,
					this._source.Where(fiv => fiv.Checked).Select(fiv => fiv.GetFileName()));
				if (frnRenamer.ShowDialog() == DialogResult.OK)
				{
					this.resultStatusLabel.Text = frnRenamer.StatusText;

					// Выполняем Refresh только когда переименовали
					if (frnRenamer.Renamed)
					{
						// The join reads _source after RefreshFiles and ticks each listed file
						// whose name is in FilesAfter. Example: renaming a.jpg to b.jpg ticks the
						// b.jpg entry.
						RefreshFiles(-2);

						// Все переименованные файлы отмечаем chkBox-ами
						var filesAfter = this._source
							.Join(
								frnRenamer.FilesAfter,
								s => s.GetFileName(),
								fb => fb,
								(s, fb) => s).ToList();

						foreach (var fa in filesAfter)
						{
							fa.Checked = true;
						}

						// The current command takes its files from the ticks, as after a click on a tick.
						if (this.dgvOperation.CurrentRow != null)
						{
							((OperationBase)this.dgvOperation.CurrentRow.DataBoundItem).FilesBefore = this._source.Where(fiv => fiv.Checked).Select(fiv => fiv.GetFileName()).ToList();
							this.dgvOperation.Refresh();
						}

						this.selGrid.Refresh();
						this.selGrid.DataGrid.Refresh();
						this.SetFileGridFocus();

						this.selGrid.RefreshSelectedInfo();
					}
				}
			}
			else
			{
				MsgBoxHelper.MsgInform(@"Выделите файлы для группового переименования!");
			}
		}

		private void frmDirExplorer_Resize(object sender, EventArgs e)
		{
			this.HideTooltip();
		}

		private void frmDirExplorer_Deactivate(object sender, EventArgs e)
		{
			this.HideTooltip();
		}

		private void toolStripButtonOneFileRename_Click(object sender, EventArgs e)
		{
			if (this.selGrid.DataGrid.CurrentRow == null)
			{
				return;
			}

			var fiv = (FileIconView)this.selGrid.DataGrid.CurrentRow.DataBoundItem;

			// While commands are being applied, a ticked file, which commands may be using, cannot
			// be renamed.
			if (_applyState.IsApplying && fiv.Checked)
			{
				return;
			}

			string beforeName = fiv.GetFileName();
			var frmOneFileRename = new frmOneFileRename(
				this.ucFolderDlgSource.PrevPath, fiv.Name, fiv.Ext);

			if (frmOneFileRename.ShowDialog() == DialogResult.OK)
			{
				string dir = this.ucFolderDlgSource.PrevPath;
				string targetName = frmOneFileRename.GetTargetFileName();
				// The grid entry is updated only if a file with the target name now exists. The
				// name and extension are split so that photo.jpg gives Name "photo" and Ext
				// ".jpg", with the dot.
				if (System.IO.File.Exists(Path.Combine(dir, targetName)))
				{
					((FileIcon)this.selGrid.DataGrid.CurrentRow.DataBoundItem).Name = Path.GetFileNameWithoutExtension(targetName);
					((FileIcon)this.selGrid.DataGrid.CurrentRow.DataBoundItem).Ext = Path.GetExtension(targetName);
					this.selGrid.DataGrid.Refresh();

					// если dgvOperations ItemsSource содержит одно из предыдущих имён,
					// тогда нужно заменить его на новое
					var oers = this.dgvOperation.Rows.Cast<DataGridViewRow>().Select(
						dgrv => (OperationBase)dgrv.DataBoundItem);
					foreach (var oper in oers)
					{
						// Если работаем с одиночным переименованием файла, который уже в операции
						// и этот файл уже не в выделенных файлах, то источники операций
						// будут синхронизированны не со всеми отмеченными файлами, так как состояние
						// cheked останется прежним, так как оно не меняется при
						// одиночномпереименовании отдельных файлов в каталоге
						if (oper.FilesBefore.Contains(beforeName))
						{
							// IndexOf replaces only the first match and keeps the order: [a.jpg,
							// c.jpg] with a.jpg renamed to b.jpg becomes [b.jpg, c.jpg].
							oper.FilesBefore[oper.FilesBefore.IndexOf(beforeName)] = targetName;
						}
					}

					this.dgvOperation.Refresh();
				}
			}
		}

		private void toolStripButtonGroupOpen_Click(object sender, EventArgs e)
		{
			string sourceDir = this.ucFolderDlgSource.PrevPath;

			// Only ticked files are opened, from the current source folder.
			if (this._source.Where(fiv => fiv.Checked).Count() > 0)
			{
				this.selGrid.DataGrid.Cursor = Cursors.WaitCursor;

				if (_openedFilesManager == null)
				{
					this._groupFilesOpener.OpenGroupFiles(this._source.Where(fiv => fiv.Checked).Select(fiv => fiv.GetFileName()), sourceDir);
				}
				else
				{
					this._groupFilesOpener.OpenGroupFiles(
						this._source.Where(fiv => fiv.Checked).Select(fiv => fiv.GetFileName()), sourceDir,
						(fileName, openDate, dir) =>
						{
							// The opened date is recorded and the grid refreshed only if the
							// source folder still equals the folder the file was opened from, so a
							// callback that arrives after navigating away does not touch another
							// folder's grid.
							if (this.ucFolderDlgSource.PrevPath == dir)
							{
								_openedFilesManager.AddToOpenedAndRefreshGrid(this._dataGridPropsDepend, fileName, openDate,
									OpenedFilesDatesToTypeHolder.GetFromComboBox(cmbOpenDateType));
							}
						});
				}
			}
		}

		private void toolStripButtonFixCommands_Click(object sender, EventArgs e)
		{
			// The setting mirrors the button's checked state in memory; nothing here calls Save.
			Settings.Default.FixCommands = toolStripButtonFixCommands.Checked;
		}

		private void toolStripButtonShowStat_Click(object sender, EventArgs e)
		{
			// Shows the statistics kept in _statHolder in a modal dialog.
			var frm = new frmStat(this._statHolder);
			frm.ShowDialog();
		}
	}
}
