/*
 * Describes a target folder by alias, path and tag list, with a view subclass that adds a check
 * state. Two folders are equal when alias and path match; tags and the check state play no part.
 */
using System;
using System.Collections.Generic;
using AK.Utility;


namespace FilePageNavigator
{
    public class TargetFolder : IEquatable<TargetFolder>
    {
        private string _alias;

        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        private string _path;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        private List<int> _tags;

        public List<int> Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        
        public virtual bool Equals(TargetFolder other)
        {
            if (other == null)
                return false;
            return Alias.Equals(other.Alias)
                && Path.Equals(other.Path);
        }
    }

    public class TargetFolderView : TargetFolder, ISelectable, IEquatable<TargetFolderView>
    {
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        /// <summary>
        /// Only another TargetFolderView can be equal; a plain TargetFolder or any other object
        /// gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            var tfv = other as TargetFolderView;
            if (tfv != null)
            {
                return Equals(tfv);
            }
            return false;
        }

        public bool Equals(TargetFolderView other)
        {
            // Delegates to the TargetFolder comparison of alias and path.
            return base.Equals(other);
        }

        /// <summary>
        /// Takes the alias, path and tags of another view, as when an edit is undone.
        /// </summary>
        public void CopyPropertiesFrom(TargetFolderView other)
        {
            Alias = other.Alias;
            Path = other.Path;
            // The tag list is assigned by reference, so afterwards both views share one list and a
            // change through either shows in both.
            Tags = other.Tags;
        }
    }
}
