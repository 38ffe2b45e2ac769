// Stand-in for NAnt, the host that loads these tasks: only the members that are called.
using System;
using System.Collections.Generic;

namespace NAnt.Core
{
   public class Project
   {
      public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
   }

   public abstract class Task
   {
      public Project Project { get; set; }

      /// <summary>
      /// Only calls ExecuteTask; NAnt's Execute also checks if/unless conditions first.
      /// </summary>
      public void Execute() { ExecuteTask(); }

      protected abstract void ExecuteTask();
   }
}

namespace NAnt.Core.Attributes
{
   public class TaskNameAttribute : Attribute
   {
      public TaskNameAttribute(string name) { Name = name; }
      public string Name { get; }
   }

   public class TaskAttributeAttribute : Attribute
   {
      public TaskAttributeAttribute(string name) { Name = name; }
      public string Name { get; }
      public bool Required { get; set; }
   }
}
