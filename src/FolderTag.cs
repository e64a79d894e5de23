/*
 * FolderTag compares two tags by Id and Name. FolderTagView adds a Checked flag for selection and
 * reuses that comparison, so two views that differ only in Checked are still equal.
 */
using System;

namespace FilePageNavigator
{
    public class FolderTag : IEquatable<FolderTag>
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public bool Equals(FolderTag other)
        {
            if (other == null)
                return false;
            return Id.Equals(other.Id) && Name.Equals(other.Name);
        }
    }
    
    public class FolderTagView : FolderTag, AK.Utility.ISelectable, IEquatable<FolderTagView>
    {
        public bool Checked { get; set; }
        /// <summary>
        /// Object-level equality accepts only FolderTagView instances, so a plain FolderTag
        /// argument gives false.
        /// </summary>
        public override bool Equals(Object other)
        {
            FolderTagView otherView = other as FolderTagView;

            if (otherView != null)
            {
                return Equals(otherView);
            }
            else
            {
                return false;
            }
        }
        public bool Equals(FolderTagView other)
        {
            return base.Equals(other);
        }
    }
}
