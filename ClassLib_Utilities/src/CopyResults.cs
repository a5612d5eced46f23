/*
 * Copies a whole directory tree, overwriting existing files, and returns true on success or false
 * after storing the failure text in ErrorMessage. The target folders are created before any file
 * is copied, so each copy has a folder to land in. The copy runs inside a marquee-style wait form,
 * which is disposed when the copy ends or throws.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ClassLib_Utilities
{
    public class CopyResults
    {
        /// <summary>
        /// Set only on failure; a later successful call keeps the old message.
        /// </summary>
        public string ErrorMessage { get; private set; }

        //GENERAL TEST FUNCTIONALITY
        public bool CopyDirectory(string sourcePath, string destinationPath)
        {
            bool CopyStatus = false;

            try
            {
                using (FormWaitProgress FormWaitProgress = new FormWaitProgress())
                {
                    FormWaitProgress.progressBar1.Style = ProgressBarStyle.Marquee;
                    FormWaitProgress.SetTitle("Please Wait");
                    FormWaitProgress.SetMessage("Copying Results");

                    // Create the destination path if it does not exist
                    System.IO.Directory.CreateDirectory(destinationPath);

                    // Copy all directories
                    foreach (string dirPath in System.IO.Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
                        System.IO.Directory.CreateDirectory(dirPath.Replace(sourcePath, destinationPath));

                    // Copy all files
                    foreach (string newPath in System.IO.Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
                        System.IO.File.Copy(newPath, newPath.Replace(sourcePath, destinationPath), true);

                    // Reached only if every folder and file was copied.
                    CopyStatus = true;
                }//using (FormWaitProgress FormWaitProgress = new FormWaitProgress())
            }
            catch (Exception e)
            {
                // GetDirectoryName gives each path's parent, so C:\Results\Run1 is reported as
                // C:\Results.
                ErrorMessage = "Failed to copy results from " + Path.GetDirectoryName(sourcePath) + " to " + Path.GetDirectoryName(destinationPath) + Environment.NewLine + e.Message;
                CopyStatus = false;
            }

            return CopyStatus;
        }//public bool CopyDirectory(string sourcePath, string destinationPath)

    }//public class CopyResults
}
