/*
 * Starts an executable without the shell and returns a task that completes with its Process once
 * it exits; given a progress sink, standard output is redirected and every line triggers a report.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace cyraRo
{
    public class RunCmdExe
    {
        public static Task<Process> RunExeAsync( string fileName, string arguments = null,IProgress<ProcessProgressEventArgs> progress = null)
        {
            var taskCS = new TaskCompletionSource<Process>();
            var process = new Process
            {
                StartInfo = { FileName = fileName, UseShellExecute = false, Arguments = arguments, RedirectStandardOutput = (progress != null) },
                EnableRaisingEvents = true
            };
            // Attached before Start, and with EnableRaisingEvents set, so even an immediate exit
            // completes the task.
            process.Exited += (localSender, localEventArgs) => { taskCS.SetResult(process); };

            process.Start();
            // The redirected output is read as it comes, each line reported, so a child writing
            // more than the pipe holds does not block.
            if (progress != null)
            {
                // Each report carries an empty args object, so callers learn only that a line
                // arrived, not its text.
                process.OutputDataReceived += (localSender, localEventArgs) => { progress.Report(new ProcessProgressEventArgs()); };
                process.BeginOutputReadLine();
            }

            return taskCS.Task;
        }
    }
        public class ProcessProgressEventArgs
        {
        }
}
