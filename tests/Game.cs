using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NumberPeeps.Tests
{
    /// <summary>
    /// Runs the program's forms in a fresh folder that holds copies of the shipped data, with the
    /// build's quest marks, and reaches their private members the way the forms' events do.
    /// </summary>
    public class Game : IDisposable
    {
        readonly string oldDirectory = Environment.CurrentDirectory;
        readonly string Folder = Path.Combine(Path.GetTempPath(), "numberpeeps-" + Guid.NewGuid().ToString("N"));

        static Game()
        {
            // An exception in a handler fails the test instead of opening Mono's error window.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        public Game()
        {
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string dir in new[] { "levels", "sounds", "bitmaps" })
            {
                Directory.CreateDirectory(Path.Combine(Folder, dir));
                foreach (string f in Directory.GetFiles(Path.Combine(shipped, dir)))
                    File.Copy(f, Path.Combine(Folder, dir, Path.GetFileName(f)));
            }
            foreach (string f in Directory.GetFiles(Path.Combine(Folder, "levels")))
                new FileInfo(f).IsReadOnly = true;
            Environment.CurrentDirectory = Folder;
            // A window that waits for an answer no test gives would hang the whole run.
            string test = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name;
            watchdog = new System.Threading.Timer(_ =>
            {
                Console.Error.WriteLine(test + " left a window waiting: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " \"" + f.Text + "\"")));
                Environment.Exit(1);
            }, null, 60000, -1);
        }

        readonly System.Threading.Timer watchdog;

        static readonly List<Timer> waiting = new List<Timer>();

        public void Dispose()
        {
            watchdog.Dispose();
            foreach (Timer timer in waiting)
                timer.Dispose();
            waiting.Clear();
            Environment.CurrentDirectory = oldDirectory;
            foreach (string f in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
                new FileInfo(f).IsReadOnly = false;
            Directory.Delete(Folder, true);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Runs the main window's timer for whole game steps, as long as the program keeps it on.
        /// </summary>
        public static void Steps(FormMain main, int steps)
        {
            for (int i = 0; i < 25 * steps && Get<Timer>(main, "timer1").Enabled; i++)
                Call(main, "timer1_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Holds each key (a Keys name and a two-digit step count, e.g. "C12") for its steps.
        /// </summary>
        public static void Play(FormMain main, string moves)
        {
            foreach (string move in moves.Split(' '))
            {
                KeyEventArgs key = new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), move.Substring(0, move.Length - 2)));
                Call(main, "FormMain_KeyDown", null, key);
                Steps(main, int.Parse(move.Substring(move.Length - 2)));
                Call(main, "FormMain_KeyUp", null, key);
            }
        }

        public static Thing Peep(FormMain main, string player)
        {
            return Get<Level>(main, "level").ThingList.First(t => t.Info == player);
        }

        /// <summary>
        /// Clicks the thumbnail of a level file in Choose Level.
        /// </summary>
        public static void ClickLevel(Form chooser, string file, MouseButtons button)
        {
            int cell = Array.IndexOf(Get<string[]>(chooser, "levelFiles"), file);
            int columns = Get<int>(chooser, "numColumns");
            Call(chooser, "pictureBox1_MouseClick", null, new MouseEventArgs(button, 1,
                cell % columns * Get<int>(chooser, "sizeColumn") + 5, cell / columns * Get<int>(chooser, "sizeRow") + 5, 0));
        }

        /// <summary>
        /// Opens the main window, which shows Setup; once Setup answers, the first level loads.
        /// </summary>
        public static void Start(FormMain main, Action<Form> setup)
        {
            WhenShown("FormSetup", setup);
            main.Show();
            Steps(main, 1);
        }

        /// <summary>
        /// Starts one level through Setup's Test level and Choose Level, as a player does.
        /// </summary>
        public static void StartTest(FormMain main, string file)
        {
            Start(main, f =>
            {
                WhenShown("FormChooseLevel", c => ClickLevel(c, file, MouseButtons.Left));
                Click(f, "buttonTestLevel");
            });
        }

        /// <summary>
        /// Answers the message that ends a test level, then goes on with a Quest from Setup.
        /// </summary>
        public static void EndTest(List<string> messages)
        {
            Answer(messages, "OK", () => WhenShown("FormSetup", f => Click(f, "buttonQuest")));
        }

        /// <summary>
        /// Answers the next message box with a button, and keeps its text; then waits for what
        /// follows, if given.
        /// </summary>
        public static void Answer(List<string> messages, string button, Action then = null)
        {
            WhenShown("MessageBoxForm", f =>
            {
                messages.Add(Get<string>(f, "msgbox_text"));
                then?.Invoke();
                f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Does what a player does in the next modal window whose type is named, once it shows.
        /// </summary>
        public static void WhenShown(string formType, Action<Form> action)
        {
            Timer timer = new Timer();
            waiting.Add(timer);
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null) return;
                timer.Dispose();
                waiting.Remove(timer);
                action(form);
            };
            timer.Start();
        }
    }
}
