/*
 * Runs one add of media files through the contents model as a console program: it checks the
 * arguments, selects the BD-J disc type, registers the add and progress callbacks, creates a mixed
 * playlist and hands it the command-line paths. It then runs this thread's dispatcher until
 * AddInfo shuts it down, and only after that prints the tray and playlist data and shuts the model
 * down. The callbacks are attached before AddMediaSource so that its reports have somewhere to go.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Bravenia.Model;

namespace Bravenia.Model.Example
{
    /// <summary>
    /// Does the caller's part: picks the disc type, hands in the add and progress callbacks,
    /// creates a playlist, adds the files named on the command line and prints the result.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Bravenia.Model.Example FILE...");
                // Exit codes: 2 for missing arguments, 1 when SetDiscType fails, 0 after a full
                // run.
                return 2;
            }

            IContentsModel model = new ContentsModel();
            if (!model.SetDiscType(DiscType.BD_J))
            {
                Console.WriteLine("no editor for the disc type");
                return 1;
            }

            // Taken on the main thread, the same thread that Dispatcher.Run below loops on, so the
            // shutdown that AddInfo queues ends that loop.
            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            model.SetFileAddInfoIf(new AddInfo(dispatcher));
            model.AttachProgressObj(new Progress());

            PlaylistData playlist = model.CreatePlaylist(FileType.mix, "Example", false);
            SourceAddError error = SourceAddError.Succeed;
            // AddMediaSource writes its outcome into error by reference, which the next line
            // prints.
            model.AddMediaSource(new ArrayList(args), playlist, false, false, ref error);
            Console.WriteLine("adding: " + error);

            // The model reports back through this thread's dispatcher; AddInfo stops it when
            // adding has finished.
            Dispatcher.Run();

            foreach (MediaFileProperty prop in model.GetTrayBindingData())
            {
                Console.WriteLine("tray: " + prop.FileFullPath + " " + prop.Type + " " + prop.TakenTime);
            }
            if (null != playlist)
            {
                Console.WriteLine("playlist " + playlist.Name + ":");
                foreach (MediaFileProperty prop in playlist.ContentsData)
                {
                    Console.WriteLine("  " + prop.FileName);
                }
            }

            model.SystemShutdown();
            return 0;
        }

        private class AddInfo : MediaFileAddInfo
        {
            private readonly Dispatcher m_dispatcher;

            public AddInfo(Dispatcher dispatcher)
            {
                m_dispatcher = dispatcher;
            }

            public void FinishedAddingFile()
            {
                Console.WriteLine("finished adding");
                // Queued at Background priority, so work already queued at a higher priority runs
                // before the loop ends and Main goes on.
                m_dispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
            }

            public void DiscTypeChangeOpeInfo(DiscChangeError error)
            {
                Console.WriteLine("disc type change: " + error);
            }

            public void SourceAddErrorInfo(Collection<ErrorInfo> info)
            {
                foreach (ErrorInfo item in info)
                {
                    Console.WriteLine("reported: " + item.Error + " " + string.Join(", ", item.RelateFiles.ToArray()));
                }
            }

            public void FinishedUpdateCutInfo()
            {
                Console.WriteLine("finished updating cut info");
            }
        }

        private class Progress : ProgressInfo
        {
            /// <summary>
            /// Running total: each call adds its number, so calls with 2 and then 3 print 2 and
            /// then 5.
            /// </summary>
            private int m_handled;

            public void HandledFileNum(int number)
            {
                m_handled += number;
                Console.WriteLine("handled " + m_handled);
            }
        }
    }
}
