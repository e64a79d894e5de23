/*
 * Implements IFolderTagModifier with a frmTag dialog that checks the entered name against existing
 * tags. Add reuses Edit, so both set the given tag's Name in place on OK and return (true, tag),
 * or return (false, null) when the dialog is not confirmed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FilePageNavigator {
    public class FormFolderTagModifier: IFolderTagModifier {
        Icon _icon;
        IFolderTagService _ftService;

        public FormFolderTagModifier(IFolderTagService ftService) {
            _ftService = ftService;
        }
        public FormFolderTagModifier(Icon icon, IFolderTagService ftService):this(ftService) {
            _icon = icon;
        }

        public Tuple<bool, FolderTag> Edit(FolderTag ft) {
            using(var frm = new frmTag(ft.Name, CheckNameNotExists)) {
                if(_icon != null)
                    frm.Icon = _icon;

                if(frm.ShowDialog() == DialogResult.OK) {
                    ft.Name = frm.TagName;

                    return new Tuple<bool, FolderTag>(true, ft);
                }
            }

            return new Tuple<bool, FolderTag>(false, null);
        }

        public Tuple<bool, FolderTag> Add(FolderTag ft) {
            return Edit(ft);
        }

        /// <summary>
        /// Validator passed to the dialog. A name passes only if no existing tag has it ignoring
        /// case, compared through ToLower. On a clash, Item2 carries the message to show.
        /// </summary>
        private Tuple<bool, string> CheckNameNotExists(string tagName) {
            var t = !_ftService.GetAllViewsReadOnly().Any(tn => tn.Name.ToLower() == tagName.ToLower());
            return new Tuple<bool, string>(t, t? null : "Тег с таким именем уже существует!");
        }
    }
}
