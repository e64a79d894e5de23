/*
 * Project holds a list of tasks, and ProjectTask is a named node whose child tasks form a tree.
 */
using System.Collections.Generic;

namespace FilePageNavigator
{
    public class Project
    {
        public Project()
        {
            Tasks = new List<ProjectTask>();
        }

        public List<ProjectTask> Tasks { get; set; }
    }

    public class ProjectTask
    {
        public ProjectTask()
        {
        }

        /// <summary>
        /// SubTasks stays null until the first call, which creates the list. The argument is
        /// returned so that callers can keep working on the added child.
        /// </summary>
        public ProjectTask AddSubTask(ProjectTask task)
        {
            if (SubTasks == null)
            {
                SubTasks = new List<ProjectTask>();
            }
            SubTasks.Add(task);

            return task;
        }

        public string Name { get; set; }

        public List<ProjectTask> SubTasks { get; set; }
    }
}
