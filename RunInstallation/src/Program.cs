using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace RunInstallation
{
    internal class Program
    {
        /// <summary>
        /// Paths are built from the executable's folder, not the current directory, so the launcher
        /// works when started from elsewhere.
        /// </summary>
        private static readonly string WorkingDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        private static void Main()
        {
            Console.WriteLine(@"Checking previous installations...");
            MigrateControllerInstallation();

            // Both driver installers return 0 on success, 1 when skipped because Instrument.txt or
            // their folder is absent, and 2 on failure or exception; 1 and other exit codes print
            // nothing below.
            var ftdiResult = InstallFtdiDriver();
            var cameraResult = InstallCameraDriver();


            switch (ftdiResult)
            {
                case 0:
                    Console.WriteLine("FTDI driver updated.");
                    break;
                case 2:
                    Console.WriteLine("Update FTDI driver cancelled or failed.");
                    break;
            }

            switch (cameraResult)
            {
                case 0:
                    Console.WriteLine("Camera driver updated.");
                    break;
                case 2:
                    Console.WriteLine("Update camera driver cancelled or failed.");
                    break;
            }
            
            Console.WriteLine(@"Running installation package...");
            // Only a nonzero result here stops the run, so driver failures never prevent the main
            // package from running.
            if (RunInstaller() != 0)
            {
                Console.WriteLine(@"Installation failed.");
                return;
            }

            Console.WriteLine(@"Preparing documents...");
            
            // Get the working directory
            var localAppDirectory = string.Concat(WorkingDirectory, "\\");
            // Documents go to the root of the system drive; because DirectoryCopy never
            // overwrites, files the user already has there are kept.
            const string destinationDirectory = @"C:\";

            // And copy the files that do not exist yet to the destination directory
            DirectoryCopy(localAppDirectory, destinationDirectory);
        }

        private static void MigrateControllerInstallation()
        {
            try
            {
                string instrument;

                // if installer instrument file does not exist then we exit
                if (!File.Exists(WorkingDirectory + @"\Installer\Instrument.txt"))
                {
                    return;
                }

                var ralmenexDirectory = @"C:\RALMENEX";
                var agilentTechnologiesDirectory = @"C:\Agilent Technologies";

                // if ralmenex directory does not exists then we exit
                if (!Directory.Exists(ralmenexDirectory))
                {
                    return;
                }

                using (var outputFile = new StreamReader(WorkingDirectory + @"\Installer\Instrument.txt"))
                {
                    instrument = outputFile.ReadLine();
                }

                // A null first line (empty file) passes this check, and then the null test inside
                // the Where filter matches no folder, so the lookup below throws.
                if (instrument == string.Empty)
                {
                    Console.WriteLine(@"Cannot determine instrument type. Is your Instrument.txt information correct?");
                    return;
                }

                var dirInfo = new DirectoryInfo(ralmenexDirectory);
                // The first subfolder of C:\RALMENEX whose name contains the first line of
                // Instrument.txt, case-insensitively, is used; if none matches, ElementAt(0)
                // throws and the catch below ends the whole migration before anything is copied.
                var instrumentDirectory = dirInfo.GetDirectories().Where(x => instrument != null && x.Name.ToLower().Contains(instrument.ToLower())).ElementAt(0).Name;


                // if agilent technologies directory does not exist then we need to create it
                // and copy the RALMENEX directory contents into it

                if (!Directory.Exists(agilentTechnologiesDirectory))
                {
                    Console.WriteLine(@"Creating Agilent Technologies directory");
                    Directory.CreateDirectory(agilentTechnologiesDirectory);
                }

                DirectoryCopy(ralmenexDirectory, agilentTechnologiesDirectory);
                // This recursive delete throws if the copy produced no User Manual folder, and the
                // catch then skips the ini migration below.
                Directory.Delete(agilentTechnologiesDirectory + @"\User Manual", true);

                // now we need to go and copy FA Infinity ini to FA Fragment ini
                // in order to migrate instrument settings
                var FA_Infinity_File = ralmenexDirectory + @"\" + instrumentDirectory + @"\FA Infinity.ini";
                var FA_Fragment_File = ralmenexDirectory + @"\" + instrumentDirectory + @"\Fragment Analyzer.ini";

                if (File.Exists(FA_Infinity_File))
                {
                    // File.Copy without overwrite throws if Fragment Analyzer.ini already exists,
                    // so a second run leaves the existing settings file in place.
                    File.Copy(FA_Infinity_File, FA_Fragment_File);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        private static int RunInstaller()
        {
            try
            {
                var installerPath = WorkingDirectory + @"\Installer";

                if (!Directory.Exists(installerPath))
                {
                    Console.WriteLine(@"Could not find installation package.");
                    return 1;
                }

                var dirInfo = new DirectoryInfo(installerPath);
                // Extension.Contains("exe") matches any extension containing those letters, and
                // the first match in GetFiles order is started; an empty folder makes ElementAt(0)
                // throw, which is reported as result 2.
                var file = dirInfo.GetFiles().Where(x => x.Extension.Contains("exe"));
                var process = Process.Start(new ProcessStartInfo { FileName = installerPath + @"\" + file.ElementAt(0).Name});

                if (process == null)
                {
                    Console.WriteLine(@"Could not run installer package.");
                    return 2;
                }

                process.WaitForExit();
                // The Installer folder is deleted only after the package exits, whatever its exit
                // code; because of this the driver installs and the migration must run first, as
                // they all test for Installer\Instrument.txt.
                Directory.Delete(installerPath, true);
                return process.ExitCode;

            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return 2;
            }
        }

        private static int InstallFtdiDriver()
        {
            try
            {
                // if instrument file doesn exist then the installation was not properly finished so it doesn make sense to install the driver
                if (!File.Exists(WorkingDirectory + @"\Installer\Instrument.txt"))
                {
                    return 1;
                }

                var ftdiPath = WorkingDirectory + @"\FTDI";

                if (!Directory.Exists(ftdiPath))
                {
                    return 1;
                }

                var dirInfo = new DirectoryInfo(ftdiPath);
                var file = dirInfo.GetFiles().Where(x => x.Extension.Contains("exe"));
                var process = Process.Start(new ProcessStartInfo { FileName = ftdiPath + @"\" + file.ElementAt(0).Name });

                if (process == null)
                {
                    Console.WriteLine(@"Could not run installer package.");
                    return 2;
                }

                process.WaitForExit();
                return process.ExitCode;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return 2;
            }
        }

        private static int InstallCameraDriver()
        {
            try
            {
                // if instrument file doesn exist then the installation was not properly finished so it doesn make sense to install the driver
                if (!File.Exists(WorkingDirectory + @"\Installer\Instrument.txt"))
                {
                    return 1;
                }

                var cameraDrvPath = WorkingDirectory + @"\Starlight_Drivers";

                if (!Directory.Exists(cameraDrvPath))
                {
                    Console.WriteLine(@"Could not find installation package.");
                    return 1;
                }

                // PROCESSOR_ARCHITEW6432 is set only for a 32-bit process on 64-bit Windows, so
                // this picks 64bit in that case; a 64-bit process on 64-bit Windows does not see
                // it and falls back to 32bit.
                cameraDrvPath = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))
                    ? cameraDrvPath + @"\64bit"
                    : cameraDrvPath + @"\32bit";

                var dirInfo = new DirectoryInfo(cameraDrvPath);
                var file = dirInfo.GetFiles().Where(x => x.Extension.Contains("exe"));
                var process = Process.Start(new ProcessStartInfo { FileName = cameraDrvPath + @"\" + file.ElementAt(0).Name});

                if (process == null)
                {
                    Console.WriteLine(@"Could not run installer package.");
                    return 2;
                }

                process.WaitForExit();
                return process.ExitCode;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return 2;
            }
        }

        /// <summary>
        /// Recursively copies sourceDirName into destDirName, creating destination folders as
        /// needed, skipping files whose extension contains dll, exe or config, and never replacing
        /// an existing file; throws DirectoryNotFoundException if the source is missing.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            var dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }


            // Cache directories before we start copying
            var dirs = dir.GetDirectories();

            Directory.CreateDirectory(destDirName);

            // Get the files in the directory and copy them to the new location.
            foreach (var file in dir.GetFiles())
            {
                // if file is a executable, dll or config then skip it, no need to copy it
                if (file.Extension.Contains("dll") || file.Extension.Contains("exe") || file.Extension.Contains("config"))
                {
                    continue;
                }

                var tempPath = Path.Combine(destDirName, file.Name);
                // The existence check plus overwrite false means an existing file is left
                // untouched; if a file appears between the check and the copy, CopyTo throws and
                // the recursion stops.
                if (!File.Exists(tempPath))
                {
                    file.CopyTo(tempPath, false);
                }
            }

            foreach (var subdir in dirs)
            {
                var temppath = Path.Combine(destDirName, subdir.Name);
                DirectoryCopy(subdir.FullName, temppath);
            }
        }

    }
}
