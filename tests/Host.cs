using System;
using System.Linq;
using System.Windows.Forms;

using Xunit;

// The plug-in's windows are modal and share one UI thread, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmbFlashPlugin.Tests
{
    // What a user does with the windows that the plug-in opens.
    internal static class Host
    {
        public static readonly string[] Keys = { "Src", "Quality", "BgColor", "Width", "Height", "Name", "Align", "FTPLogin", "FTPPwd", "FTPDir", "FTPHost" };

        // Answers the next window that opens: answer is offered each open window until it takes one.
        // Disposing the result stops waiting, so an unanswered wait can't answer a later test's window.
        public static Timer WhenShown(Func<Form, bool> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (answer(form))
                    {
                        timer.Dispose();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }
    }
}
