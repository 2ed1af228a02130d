/*
 * Reads or writes a four-part version number, either from a compiled binary or from the assembly
 * attribute lines of a .cs source file. Main parses the arguments into static fields, checks the
 * target and any requested version, then calls one reader or writer. Binaries are read through
 * assembly metadata or file version info. Source files are read and written by matching an
 * attribute line with a regex anchored at the start of the line. Errors are printed as quoted
 * lines, and the helpers catch their own exceptions and report failure as null or false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace VersionTool
{
    class Program
    {
        /// <summary>
        /// Set from every argument that is not an option, so the last such argument wins.
        /// </summary>
        static string _targetPath;
        /// <summary>
        /// Holds the trimmed text after the first colon of a /v argument, or empty when nothing
        /// follows the colon; IsValidVersionString later rejects the empty case.
        /// </summary>
        static string _versionString;

        /// <summary>
        /// Selects the file version instead of the assembly version, for both reading and writing.
        /// </summary>
        static bool _isFileVersion;
        static bool _setVersion;


        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                ShowUsage();
                return;
            }

            foreach (string arg in args)
            {
                string p = arg.Trim();
                StringComparison stringComparison = StringComparison.OrdinalIgnoreCase;

                if (p.Length < 2)
                {
                    Console.WriteLine("\"VersionTool Error: Param length too short\"");
                    Console.WriteLine("\"Param: {0}\"", p);
                    Console.WriteLine("\"\"");
                    return;
                }

                // This test passes when the argument is a prefix of /help, so /h and /he also show
                // usage; the next check works the same way, so /f stands for /fileversion.
                if ("/help".StartsWith(p, stringComparison))
                {
                    ShowUsage();
                    return;
                }
                if ("/fileversion".StartsWith(p, stringComparison))
                {
                    _isFileVersion = true;
					continue;
                }
                else if (p.StartsWith("/v", StringComparison.OrdinalIgnoreCase))
                {
                    _setVersion = true;
                    int index = p.IndexOf(':');

                    if (index >= 0 && p.Length > index + 1)
                        _versionString = p.Substring(index + 1).Trim();
                    else
                        _versionString = string.Empty;
					continue;
                }
                else
                {
                    // Any argument that is not recognised as an option becomes the target.
                    _targetPath = p;                        
                }
            }	
            
            if (_targetPath == null)
            {
                Console.WriteLine("\"VersionTool Error: Target file must be specified in parameters\"");
                Console.WriteLine("\"\"");
                return;
            }

            // get some info
            bool isAssemblyInfo = _targetPath.EndsWith(".cs");
            // A path ending in .cs (case-sensitive) is treated as an AssemblyInfo source file, and
            // any other path is read as a binary.
            bool fileExists = File.Exists(_targetPath);

            if (!fileExists)
            {
                Console.WriteLine("\"VersionTool Error: Target file not found\"");
                Console.WriteLine("\"Target: {0}\"", _targetPath);
                Console.WriteLine("\"\"");
                return;
            }

            if (_setVersion && !isAssemblyInfo)
            {
                // cannot set version unless we are writing to AssemblyInfo.cs
                Console.WriteLine("\"VersionTool Error: Set Version: Target file must be AssemblyInfo.cs\"");
                Console.WriteLine("\"Target: {0}\"", _targetPath);
                Console.WriteLine("\"\"");			
                return;
            }

            if (_setVersion && !IsValidVersionString(_versionString))
            {
                Console.WriteLine("\"VersionTool Error: Set version param format: /v:1.0.0.0\"");
                Console.WriteLine("\"\"");
                return;
            }

            Version v = null;
            if (_setVersion)
            {
                // If a file-version write is not requested, or no AssemblyFileVersion line is
                // found, control falls to the next branch, which writes the AssemblyVersion line
                // instead.
                if (_isFileVersion && SetAssemblyInfoVersion(_targetPath, true, _versionString))
                {
                    Console.WriteLine("AssemblyFileVersion set to: {0}", _versionString);
                }
                else if (SetAssemblyInfoVersion(_targetPath, false, _versionString))
                {
                    Console.WriteLine("AssemblyVersion set to: {0}", _versionString);
                }
                else
                {
                    Console.WriteLine("\"VersionTool Error: Failed to set version {0} to file: \"", _versionString);
                    Console.WriteLine("\"Target: {0}\"", _targetPath);
                    Console.WriteLine("\"\"");
                }
            }
            else
            {
                if (_isFileVersion)
                {
                    v = isAssemblyInfo ? GetFileVersionFromAssemblyInfo() : GetFileVersionFromFile();
                }
                else
                {
                    v = isAssemblyInfo ? GetAssemblyVersionFromAssemblyInfo() : GetAssemblyVersionFromFile();
                }

                // show the version or fail
                if (v == null)
                {
                    Console.WriteLine("\"VersionTool Error: Failed to get version info\"");
                    Console.WriteLine("\"Target: {0}\"", _targetPath);
                    Console.WriteLine("\"\"");
                    return;
                }

                Console.WriteLine(v);
            }
        }

		private static Version GetAssemblyVersionFromAssemblyInfo()
		{
			return ParseAssemblyInfo(_targetPath, false);
		}

        /// <summary>
        /// Reads the version from the assembly manifest; any exception, such as for a file that is
        /// not a .NET assembly, yields null.
        /// </summary>
        private static Version GetAssemblyVersionFromFile()
        {
            try
            {
                AssemblyName asmName = AssemblyName.GetAssemblyName(_targetPath);
                return asmName.Version;
            }
            catch (Exception)
            {
            }

            return null;
        }

		/// <summary>
		/// Falls back to the AssemblyVersion attribute when the source has no AssemblyFileVersion
		/// line.
		/// </summary>
		private static Version GetFileVersionFromAssemblyInfo()
		{
            Version v = ParseAssemblyInfo(_targetPath , true);
            if (v == null)
            {
                v = ParseAssemblyInfo(_targetPath, false);
            }

			return v;
		}

		private static Version GetFileVersionFromFile()
		{
            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(_targetPath);
                // Joins the four numeric parts of the file version resource into a single Version.
                return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
            }
            catch (Exception)
            {                
            }

            return null;
		}

		/// <summary>
		/// Returns the version from the first line that matches the attribute pattern, or null when
		/// no line matches or reading fails. The capture may hold only digits, dots and asterisks.
		/// </summary>
		private static Version ParseAssemblyInfo(string path, bool getFileVersion)
		{
			try
			{
				string expr = getFileVersion ? @"^\[assembly:\s*AssemblyFileVersion\(""([\d\*\.]*)""\)\]" : @"^\[assembly:\s*AssemblyVersion\(""([\d\*\.]*)""\)\]";
				Regex r = new Regex(expr);

				string[] lines = File.ReadAllLines(path);
				foreach (string l in lines)
				{
					Match match = r.Match(l);
					if (match.Success && match.Groups.Count > 0)
					{
				        string assemblyVersionString = string.Empty;
				        string[] parts = match.Groups[1].Value.Split('.');
				        int dummy;
				        for (int i = 0; i < 4; i++)
				        {
				            if (parts.Length > i && int.TryParse(parts[i], out dummy))
				            {
				                assemblyVersionString += parts[i];
				                if (i < 3)
				                    assemblyVersionString += ".";
				            }
				            else
				            {
				                assemblyVersionString += "0";
				                if (i < 3)
				                    assemblyVersionString += ".";
				            }
				        }

				        return new Version(assemblyVersionString);
					}
				}
			}
			catch (Exception)
			{
			}

			return null;
		}

        /// <summary>
        /// Rewrites only the first matching attribute line and saves the file only after a match;
        /// otherwise it returns false and leaves the file untouched.
        /// </summary>
        private static bool SetAssemblyInfoVersion(string path, bool isFileVersion, string versionString)
        {
            bool ok = false;
            try
            {
                string expr = isFileVersion ? @"^\[assembly:\s*AssemblyFileVersion\(""([\d\*\.]*)""\)\]" : @"^\[assembly:\s*AssemblyVersion\(""([\d\*\.]*)""\)\]";
                Regex r = new Regex(expr);

                string[] lines = File.ReadAllLines(path);
                for (int i = 0; i < lines.Length; i++)
                {
                    string l = lines[i];
                    Match match = r.Match(l);
                    if (match.Success && match.Groups.Count > 0)
                    {
                        ok = true;
                        // Replace swaps every occurrence of the captured text on that line. An
                        // empty capture makes Replace throw, and the catch below turns that into
                        // false.
                        lines[i] = l.Replace(match.Groups[1].Value, versionString);
                        break;
                    }
                }

                if (ok)
                    File.WriteAllLines(path, lines);
            }
            catch (Exception)
            {
                ok = false;
            }

            return ok;
        }

        private static bool IsValidVersionString(string versionString)
        {
            if (!versionString.Contains("."))
                return false;

			string[] parts = versionString.Split('.');
			if (parts.Length != 4)
				return false;

			int num;
			for (int i = 0; i < parts.Length; i++)
			{
				if (!int.TryParse(parts[i], out num))
					return false;
			}

            return true;
        }

        /// <summary>
        /// Also runs when no arguments are given or when an argument is a prefix of /help.
        /// </summary>
        private static void ShowUsage()
        {
            Console.WriteLine("\"\"");
            Console.WriteLine("\"************************************************\"");
            Console.WriteLine("\"VersionTool Usage:\"");
            Console.WriteLine("\"------------------------------------------------\"");
            Console.WriteLine("\"Param[reqd]: Path to a binary OR AssemblyInfo.cs\"");
			Console.WriteLine("\"Param[opt]: /f to get/set FileVersion\"");
            Console.WriteLine("\"Param[opt]: /v:1.0.0.0 to set version\"");
            Console.WriteLine("\"Param[opt]: /h to show usage\"");
            Console.WriteLine("\"************************************************\"");
            Console.WriteLine("\"\"");
        }

    }
}
