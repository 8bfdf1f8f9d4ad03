// Stands in for Android's launcher: finds the app's launcher activity ([Activity(MainLauncher = true)])
// in the app's assemblies, starts it with an intent carrying the extras given on the command line
// (key=value, e.g. google.message_id=123), and runs the phone's screen until "quit" or end of input.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;

var launcher = Directory.GetFiles(AppContext.BaseDirectory, "*.dll")
    .Select(path => AssemblyName.GetAssemblyName(path))
    .Select(Assembly.Load)
    .Where(assembly => assembly.GetReferencedAssemblies().Any(name => name.Name == "Android"))
    .SelectMany(assembly => assembly.GetTypes())
    .Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

var intent = new Intent(Application.Context, launcher);
foreach (var arg in args)
{
    var separator = arg.IndexOf('=');
    intent.PutExtra(arg.Substring(0, separator), arg.Substring(separator + 1));
}

return Phone.Screen.Run(intent);
