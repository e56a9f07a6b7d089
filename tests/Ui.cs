using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
	// Answers the modal windows (message boxes, dialogs, file dialogs) that a program opens while a
	// test drives it, and keeps the caption and text each one showed. Answer decides what each gets.
	public sealed class Ui : IDisposable
	{
		readonly Timer timer = new Timer { Interval = 50 };
		static readonly HashSet<Form> answered = new HashSet<Form>();
		public readonly List<string> Shown = new List<string>();
		public Func<Form, DialogResult> Answer;

		public Ui(DialogResult answer = DialogResult.OK) : this(form => answer)
		{
		}

		// Patience is how long a window stays open before this answers it.
		public Ui(Func<Form, DialogResult> answer, double patience = 0)
		{
			Answer = answer;
			var seen = new Dictionary<Form, DateTime>();
			timer.Tick += delegate
			{
				foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !answered.Contains(f)).ToArray())
				{
					if (!seen.ContainsKey(form))
						seen[form] = DateTime.Now;
					if ((DateTime.Now - seen[form]).TotalSeconds < patience)
						continue;
					Shown.Add(Text(form));
					var result = Answer(form);
					if (result != DialogResult.None)
					{
						answered.Add(form);
						form.DialogResult = result;
					}
				}
			};
			timer.Start();
		}

		// The caption, then a message box's text or the texts of the window's labels.
		public static string Text(Form form)
		{
			var message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return form.Text + "\n" + (message != null ? message.GetValue(form) :
				string.Join("\n", All<Label>(form).Select(l => l.Text)));
		}

		public static IEnumerable<T> All<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T)
					yield return (T)child;
				foreach (var inner in All<T>(child))
					yield return inner;
			}
		}

		// Types a file name into a file dialog and presses its Open or Save button.
		public static DialogResult Choose(Form dialog, string file)
		{
			All<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
			return Press(dialog, b => b.Text.Contains("Open") || b.Text.Contains("Save"));
		}

		static readonly HashSet<Button> pressed = new HashSet<Button>();

		// Presses a button of a window, once, after the answering tick is over, so that a window the
		// press opens is answered too.
		public static DialogResult Press(Form form, Func<Button, bool> which)
		{
			var button = All<Button>(form).First(which);
			if (pressed.Add(button))
				form.BeginInvoke(new MethodInvoker(button.PerformClick));
			return DialogResult.None;
		}

		// Calls a private member of the program, as its own event wiring would.
		public static object Call(object target, string method, params object[] args)
		{
			try
			{
				return target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).First(m => m.Name == method &&
					m.GetParameters().Length == args.Length && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok))
					.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
