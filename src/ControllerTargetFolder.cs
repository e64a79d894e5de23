/*
 * Edits a TargetFolder through a folder card, with the alias and path controls bound to its
 * properties. Save runs four checks in order: alias not empty, path not empty, alias not used by
 * another entry in the shared source list, and path exists on disk. It stops at the first failure
 * and leaves a single message in Errs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using AK.WinForms.Utility.Bindings;

using FPN = FilePageNavigator;

namespace FilePageNavigator
{
    class ControllerTargetFolder : ControllerObj<TargetFolder>
    {
        /// <summary>
        /// The existing folders, used only for the alias uniqueness check in Save.
        /// </summary>
        IList<TargetFolderView> _source;

        public ControllerTargetFolder(BindingsTargetFolder bh, TargetFolder tf, IList<TargetFolderView> source)
            : base(bh, tf)
        {
            _source = source;
        }

        protected override void AddHandlers()
        {
            // В отдельном случае

            foreach (System.Collections.DictionaryEntry o in _bindings)
            {
                // A ucFileFolderDialog reports path edits through AfterPathChanged, and that event
                // is forwarded to TextChanged.
                if (o.Key.GetType().Name == typeof(ucFileFolderDialog).Name)
                {
                    ucFileFolderDialog c = (ucFileFolderDialog)o.Key;
                    c.AfterPathChanged += (s, e) => { TextChanged(s, e); };
                }
                else
                {

                    AddOneHandler(o.Key);
                }
            }
        }

        public override bool Save()
        {
            // Cleared first, so after a failed Save, Errs holds only this call's message.
            this.Errs.Clear();

            if (_obj.Alias == string.Empty)
            {
                this.Errs.Add("Задайте Короткое имя папки!");
                return false;
            }

            if (_obj.Path == string.Empty)
            {
                this.Errs.Add("Задайте Путь к папке!");
                return false;
            }

            // Есть ли Короткое имя в хранилище
            // (Уже не учитывается сам текущий объект)
            if (_source.Where(tfv => tfv != _obj).Select(tfv => tfv.Alias).Contains(_obj.Alias))
            {
                // The edited object is excluded by reference. For example, renaming an entry to
                // "Docs" while another entry is already "Docs" ends here.
                this.Errs.Add("Папка с таким коротким именем уже существует!");
                return false;
            }

            // Путь существует?
            ucFileFolderDialog.FolderPathChecker c = new ucFileFolderDialog.FolderPathChecker();
            // FolderPathChecker decides whether the folder exists and supplies the message to add.
            if (!c.IsExists(_obj.Path))
            {
                this.Errs.Add(c.MsgIfNotExists);
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// The card's alias and path, bound to the folder.
    /// </summary>
    class BindingsTargetFolder : Bindings
    {
        public BindingsTargetFolder(IFolderCard card)
        {
            // "Alias" and "Path" name the TargetFolder properties that Save checks. The lambdas
            // read and write the card's controls.
            Add(card.txtAlias, "Alias", () => card.txtAlias.Text, v => card.txtAlias.Text = (string)v);
            Add(card.ucFDPath, "Path", () => card.ucFDPath.Path, v => card.ucFDPath.Path = (string)v);
        }
    }
}
