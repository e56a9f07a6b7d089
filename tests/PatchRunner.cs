using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Runs the built patch installer as mono runs it: its Main in an application domain of its own,
	// whose entry assembly is the exe with its embedded payload. Each window it opens (a message box,
	// a save dialog) is answered with the given result, and its caption and text are kept.
	public class PatchRunner : MarshalByRefObject
	{
		public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
		public static readonly string Exe = Path.Combine(Root, "MicrosoftDDPatch/bin/Debug/net48/MicrosoftDDPatch.exe");

		public static int Run(out string[] windows, DialogResult answer, params string[] args)
		{
			var domain = AppDomain.CreateDomain("patch", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(Exe) });
			try
			{
				var runner = (PatchRunner)domain.CreateInstanceFromAndUnwrap(typeof(PatchRunner).Assembly.Location, typeof(PatchRunner).FullName);
				return runner.Execute(args, answer, out windows);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		public static int Run(params string[] args)
		{
			string[] windows;
			var code = Run(out windows, DialogResult.OK, args);
			Assert.Empty(windows);
			return code;
		}

		public int Execute(string[] args, DialogResult answer, out string[] windows)
		{
			var shown = new List<string>();
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
					{
						var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						shown.Add(form.Text + "\n" + (text == null ? "" : text.GetValue(form)));
						form.DialogResult = answer;
					}
				};
				timer.Start();
				var code = AppDomain.CurrentDomain.ExecuteAssembly(Exe, args);
				windows = shown.ToArray();
				return code;
			}
		}

		public static string TempFolder()
		{
			var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
