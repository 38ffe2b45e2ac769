// Does NAnt's part for one task element: arguments are a task name, then attribute=value pairs.
using System;
using System.Linq;
using System.Reflection;
using NAnt.Core;
using NAnt.Core.Attributes;

Type type = typeof(NAnt.GetXdkVersion.GetKettleSDKVersion).Assembly.GetTypes()
   .First(t => t.GetCustomAttribute<TaskNameAttribute>()?.Name == args[0]);
Task task = (Task)Activator.CreateInstance(type);
task.Project = new Project();
foreach (string[] pair in args.Skip(1).Select(a => a.Split('=', 2)))
{
   type.GetProperties().First(p => p.GetCustomAttribute<TaskAttributeAttribute>()?.Name == pair[0]).SetValue(task, pair[1]);
}
task.Execute();
foreach (var property in task.Project.Properties)
{
   Console.WriteLine(property.Key + " = " + property.Value);
}
