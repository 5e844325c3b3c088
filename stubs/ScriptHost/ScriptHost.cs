// Stand-in for the Windows script host cscript.exe (a host program that is not here): runs the
// JavaScript file named on its command line with the Jint engine, giving the script only the
// WScript members the Receiver's scripts use: Arguments.Named.Item/Exists, StdIn.ReadAll,
// StdOut.Write, Echo, Quit and CreateObject, which makes only a Scripting.FileSystemObject with
// the few file members the pre-patcher MessageArchiver.js uses. Host options such as //NoLogo
// are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using Jint;

namespace ScriptHost
{
    public class NamedArguments
    {
        private readonly Dictionary<string, string> c_Args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string name, string value) { c_Args[name] = value; }

        public bool Exists(string name) { return c_Args.ContainsKey(name); }

        public string Item(string name)
        {
            string value;
            return c_Args.TryGetValue(name, out value) ? value : null;
        }
    }

    public class Arguments
    {
        public NamedArguments Named { get; } = new NamedArguments();
    }

    public class TextIn
    {
        public string ReadAll() { return Console.In.ReadToEnd(); }
    }

    public class TextOut
    {
        public void Write(object text) { Console.Out.Write(text); }
        public void WriteLine(object text) { Console.Out.WriteLine(text); }
    }

    public class TextStream
    {
        private readonly StreamWriter c_Writer;
        internal TextStream(StreamWriter writer) { c_Writer = writer; }
        public void Write(object text) { c_Writer.Write(text); }
        public void Close() { c_Writer.Close(); }
    }

    public class FileSystemObject
    {
        public bool FolderExists(string path) { return Directory.Exists(path); }
        public void CreateFolder(string path) { Directory.CreateDirectory(path); }
        public bool FileExists(string path) { return File.Exists(path); }
        public string BuildPath(string path, string name) { return Path.Combine(path, name); }

        /// <summary>
        /// Writes UTF-8 with no byte order mark, where the Windows FileSystemObject writes ANSI
        /// text unless it is asked for Unicode.
        /// </summary>
        public TextStream CreateTextFile(string path, bool overwrite)
        {
            FileStream file = new FileStream(path, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write);
            return new TextStream(new StreamWriter(file, new System.Text.UTF8Encoding(false)));
        }
    }

    public class QuitException : Exception
    {
        public int Code;
        public QuitException(int code) { Code = code; }
    }

    public class WScriptObject
    {
        public Arguments Arguments { get; } = new Arguments();
        public TextIn StdIn { get; } = new TextIn();
        public TextOut StdOut { get; } = new TextOut();
        public void Echo(object text) { Console.Out.WriteLine(text); }
        public void Quit(int code) { throw new QuitException(code); }

        public object CreateObject(string progId)
        {
            if (progId == "Scripting.FileSystemObject")
                return new FileSystemObject();
            throw new ArgumentException("Can't create object " + progId);
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // Started by a Windows-style path (folder\system32\cscript.exe), the runtime does not
            // look beside this program for the engine's assemblies: find them here.
            string home = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            AppDomain.CurrentDomain.AssemblyResolve += delegate (object sender, ResolveEventArgs e)
            {
                string dll = Path.Combine(home, new System.Reflection.AssemblyName(e.Name).Name + ".dll");
                return File.Exists(dll) ? System.Reflection.Assembly.LoadFrom(dll) : null;
            };
            return Run(args);
        }

        private static int Run(string[] args)
        {
            WScriptObject wscript = new WScriptObject();
            string script = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("//"))
                    continue;
                if (script == null)
                {
                    script = arg;
                    continue;
                }
                if (arg.StartsWith("/"))
                {
                    int colon = arg.IndexOf(':');
                    if (colon < 0)
                        wscript.Arguments.Named.Add(arg.Substring(1), "");
                    else
                        wscript.Arguments.Named.Add(arg.Substring(1, colon - 1), arg.Substring(colon + 1));
                }
            }
            if (script == null)
            {
                Console.Error.WriteLine("Usage: cscript [//NoLogo] script.js [/name:value ...]");
                return 1;
            }
            try
            {
                Engine engine = new Engine();
                engine.SetValue("WScript", wscript);
                engine.Execute(File.ReadAllText(script), script);
            }
            catch (QuitException q)
            {
                return q.Code;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is QuitException)
                    return ((QuitException)ex.InnerException).Code;
                Console.Error.WriteLine(script + ": " + ex.Message);
                return 1;
            }
            Console.Out.Flush();
            return 0;
        }
    }
}
