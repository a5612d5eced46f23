/*
 * Polls login attempts once a second and shuts the application down once they reach a configured
 * cap. While a method runs or a queue is pending, the login form is only disabled. The first tick
 * after the run ends and the queue clears then exits the process.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using ClassLib_Utilities;
using FragmentAnalyzer.FS10K_Controls;

namespace FragmentAnalyzer
{
    public class LoginCapHandler
    {
        private readonly FormMain main;
        private readonly Login login;
        /// <summary>
        /// Read once when the handler is constructed, so later changes to the config value have no
        /// effect on the cap.
        /// </summary>
        private int maxLoginAttempts = (int)ConfigTable.GetParam("Login Attempts", 0, 'L');
        private System.Timers.Timer timer = new System.Timers.Timer(1000);

        public LoginCapHandler(FormMain mainForm, Login loginForm)
        {
            main = mainForm;
            login = loginForm;

            timer.Elapsed += new ElapsedEventHandler(HandleHittingLoginCap);
            timer.Start();
        }

        private int AttemptedLoginCount()
        {
            return login.CurrentLoginAttempts;
        }

        private ctrlRunMethod Method()
        {
            return main.ctrlRunMethod1;
        }

        private void HandleHittingLoginCap(object sender, EventArgs e)
        {
            // exit if cap is exceeded
            if (!login.Enabled && Method().Status != TRunStatus.Running && !main.RunQueue)
            {
                // Stops the timer so that no further tick starts while the process is exiting.
                timer.Stop();
                Environment.Exit(0);
            }

            // disable if cap will be exceeded
            if (AttemptedLoginCount() >= maxLoginAttempts)
            {
                // When nothing is running or queued, reaching the cap changes nothing here, and
                // the exit check above fires only once the form is already disabled.
                if (Method().Status == TRunStatus.Running || main.RunQueue)
                {
                    // Elapsed fires on a thread-pool thread, so the change is marshalled to the
                    // form's UI thread.
                    if (login.InvokeRequired)
                    {
                        if (login.Enabled)
                        {
                            login.Invoke(new System.Windows.Forms.MethodInvoker(() => login.Enabled = false));
                        }
                    }
                    else
                    {
                        login.Enabled = false;
                    }
                }
            }
        }
    }
}
