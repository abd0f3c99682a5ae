using System;
using System.Collections.Generic;
using System.Linq;
using Solvovo.Foundations.FoundationBlocks;
using System.Xml.Linq;
using System.IO;
using Solvovo.Foundations.Utilities.General;
using System.Reflection;

namespace Solvovo.Foundations.FoundationEngine
{
    public enum CodeType
    {
        CodeFile=0,
        CodeSnippet
    }

    public class CodeFile
    {
        private string _relativePath;
        private CompileType _compileType;

        public CodeFile(string relativePath, CompileType compileType)
        {
            _relativePath = relativePath;
            _compileType = compileType;
        }

        public string RelativePath{get{return _relativePath;} set{_relativePath=value;}}
        public CompileType CompileType{get{return _compileType;} set{_compileType=value;}}
    }

    public abstract class CodeFoundationBase : ICodeFoundation
    {
        public const string Errors = "ReportErrors";

        protected CodeBroker _codeBroker;
        protected RenderContext _renderContext;
        protected FileDictionary<string> _fileDictionary;
        protected List<string> _errors;

        public CodeFoundationBase(CodeBroker codeBroker, RenderContext renderContext)
        {
            _codeBroker = codeBroker;
            _renderContext = renderContext;
            _fileDictionary = new FileDictionary<string>();
            _errors = new List<string>();
        }

        public abstract FileDictionary<string> GenerateCode();

        /// <summary>
        /// Reads every CodeFoundation element at any depth and builds one instance per element, in
        /// document order. Each instance gets this foundation's broker and render context.
        /// </summary>
        public List<ICodeFoundation> LoadCodeFoundations(string configFile)
        {
            var returnCodeFoundations = new List<ICodeFoundation>();
            // A relative file that is not in the working directory is looked up beside the engine.
            if (!File.Exists(configFile))
                configFile = Path.Combine(Path.GetDirectoryName(typeof(CodeFoundationBase).Assembly.Location), configFile);

            var xDocument = XDocument.Load(configFile);
            var codeFoundations = from codeFoundation in xDocument.Descendants("CodeFoundation")
                                  select codeFoundation;

            foreach (var codeFoundation in codeFoundations)
            {
                // A missing AssemblyName or TypeName element makes Element return null, and
                // reading Value then throws.
                var assemblyName = codeFoundation.Element("AssemblyName").Value;
                var typeName = codeFoundation.Element("TypeName").Value;
                returnCodeFoundations.Add(LoadCodeFoundation(assemblyName, typeName, _codeBroker, _renderContext));
            }

            return returnCodeFoundations;
        }

        /// <summary>
        /// The assembly is a display name, or a file name (ending in .dll) found by its name; the
        /// type matches by full or simple name. The caller registers the instance with its broker.
        /// Returns null when no type matches, or when the created object does not implement
        /// ICodeFoundation.
        /// </summary>
        protected internal static ICodeFoundation LoadCodeFoundation(string assemblyName, string typeName, CodeBroker codeBroker, RenderContext renderContext)
        {
            ICodeFoundation returnCodeFoundation = null;

            var assembly = Assembly.Load(assemblyName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)
                ? Path.GetFileNameWithoutExtension(assemblyName)
                : assemblyName);
            foreach (var type in assembly.GetTypes())
            {
                if (type.FullName == typeName || type.Name == typeName)
                {
                    typeName = type.FullName;
                    // ExactBinding with these arguments means the type needs a constructor taking
                    // (CodeBroker, RenderContext), public or not.
                    returnCodeFoundation =
                        assembly.CreateInstance
                        (
                            typeName,
                            false,
                            BindingFlags.ExactBinding | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance,
                            null,    //Binder
                            new object[] { codeBroker, renderContext },     // passed to code foundation.
                            null,
                            null
                        ) as ICodeFoundation;
                    break;
                }
            }

            return returnCodeFoundation;
        }

        /// <summary>
        /// Records the copy under fileType with compileType. Any IO failure throws rather than
        /// returning false.
        /// </summary>
        public bool CopyFile(string destinationFileNameAndPath, FileInfo fileToCopy, string fileType, CompileType compileType, bool overwriteExistingFile)
        {
            //create a destination info based on the source info but reference a NEW path + file name
            //and USE THE SAME TEXT
                //Create directory path if not exists, including recursive, required for the file copy (check also in WriteFile(string ...
                DirectoryInfo destinationFileDirectory = new FileInfo(destinationFileNameAndPath).Directory;
                if (!destinationFileDirectory.Exists)
                {
                    Directory.CreateDirectory(destinationFileDirectory.FullName);
                }

                if (overwriteExistingFile)
                {
                    fileToCopy.CopyTo(destinationFileNameAndPath, true);
                }
                else
                {
                    // Without overwrite, CopyTo throws if the destination already exists.
                    fileToCopy.CopyTo(destinationFileNameAndPath);
                }

                AddToFiles(new FileInfoExt(compileType, new FileInfo(destinationFileNameAndPath)), fileType);
                return true;
        }
        /// <summary>
        /// Records every written file under fileType. Without overwrite, a file of the same name
        /// and other content gets a number before its extension (Foo.custom1.cs). Returns false
        /// when no free name was found.
        /// </summary>
        public bool WriteFile(string filename, string fileContents, string fileType, CompileType compileType, bool overwriteExistingFile = true)
        {
                var fileInfo = new FileInfoExt(compileType, new FileInfo(filename));
                //Create directory path if not exists, including recursive, required for the file copy (check also in CopyFile(string ...
                DirectoryInfo fileDirectory = new FileInfo(filename).Directory;
                if (!fileDirectory.Exists)
                {
                    Directory.CreateDirectory(fileDirectory.FullName);
                }

                if (overwriteExistingFile)
                {
                    StreamWriter writer = new StreamWriter(filename);
                    writer.Write(fileContents);
                    writer.Close();
                }
                else
                {
                    //check to make sure the same content is in the file
                    //if not then find an available file name
                    if (File.Exists(filename))
                    {
                        string fileContentsForCompare;
                        StreamReader reader = new StreamReader(filename);
                        try
                        {
                            fileContentsForCompare = reader.ReadToEnd();
                        }
                        finally
                        {
                            reader.Close();
                        }
                        if (fileContentsForCompare != fileContents)
                        {
                            int count = 0; //start with this on the first file that is found
                            int countMax = 255;//max num of iterations before giving up
                            string baseFilename = filename;
                            while (File.Exists(filename) && count<countMax)
                            {
                                count++;
                                filename = NumberedFileName(baseFilename, count);
                                fileInfo = new FileInfoExt(compileType, new FileInfo(filename));//reset the stuff for the added file if added
                            }
                            // The last candidate, number 255, is never written. Once count reaches
                            // 255 the write is dropped without any error.
                            if (count >= countMax) // if too many are found then no file will be created
                            {
                                filename = "";
                                return false;
                            }
                            else
                            {
                                StreamWriter writer = new StreamWriter(filename);
                                writer.Write(fileContents);
                                writer.Close();
                            }
                        }
                    }
                    else
                    {
                        StreamWriter writer = new StreamWriter(filename);
                        writer.Write(fileContents);
                        writer.Close();
                    }
                }

                AddToFiles(fileInfo, fileType);
                return true;
        }

        private static string NumberedFileName(string filename, int count)
        {
            int dot = filename.LastIndexOf('.');
            int separator = filename.LastIndexOfAny(new[] { '\\', '/' });
            return dot > separator ? filename.Insert(dot, count.ToString()) : filename + count;
        }

        protected void AddToFiles(FileInfoExt file, string fileType)
        {
            if (!_fileDictionary.ContainsKey(fileType))
            {
                _fileDictionary.Add(fileType, new FileListSummary<string>(new ErrorList<string>()));
            }
            _fileDictionary[fileType].AddFile(file);
        }

        [CodeBlockProvider(Errors)]
        public virtual List<string> ReportErrors()
        {
            return _errors;
        }
    }

    /// <summary>
    /// Runs the registered foundations in two passes. First every foundation registers with the
    /// broker, so its blocks exist before any GenerateCode call asks for them.
    /// </summary>
    public sealed class FoundationRenderer : CodeFoundationBase
    {
        public event UpdateProgressDelegate UpdateProgress;
        public event RenderFinished RenderCompleted;

        private List<ICodeFoundation> _codeFoundations;
        private string _configFile;
        private bool _cancelled;

        /// <summary>
        /// The foundations are listed, in running order, in Foundations.xml beside the engine.
        /// </summary>
        public FoundationRenderer(CodeBroker codeBroker, RenderContext renderContext)
            : base(codeBroker, renderContext)
        {
            _configFile = "Foundations.xml";
            _codeFoundations = LoadCodeFoundations(_configFile);
        }

        public GenerationOutput Render()
        {
            // Iterates a copy so entries can be removed from the list during the loop.
            foreach (var codeFoundation in _codeFoundations.ToArray())
            {
                if (!(codeFoundation is ICodeFoundation))
                {
                    _codeFoundations.Remove(codeFoundation);
                }
            }

            for (var index = 0; index < _codeFoundations.Count; index++)
            {
                // Cancellation is only checked between foundations, never during a single
                // GenerateCode call.
                if (CheckForCancelled())
                    return new GenerationOutput(_fileDictionary, _errors, true);

                RunUpdateProgress(index, _codeFoundations.Count, "Registering code foundation");
                _codeBroker.RegisterCodeFoundation(_codeFoundations[index]);
            }

            for (var i = 0; i < _codeFoundations.Count; i++)
            {
                if (CheckForCancelled())
                    return new GenerationOutput(_fileDictionary, _errors, true);

                var codeFoundation = _codeFoundations[i];
                RunUpdateProgress(i, _codeFoundations.Count, "Processing" + " " + codeFoundation.GetType().FullName);

                try
                {
                    var files = codeFoundation.GenerateCode();
                    if (files != null && files != _fileDictionary)
                        _fileDictionary.Merge(files);
                }
                catch (Exception ex)
                {
                    // One failing foundation is reported and the others still run.
                    _errors.Add(codeFoundation.GetType().Name + ": " + (ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex).ToString());
                }
            }

            // A cancel that arrives during the last foundation is caught here. An early return
            // from either loop above skips RenderCompleted.
            if (_cancelled)
            {
                RunRenderFinished();
                return new GenerationOutput(_fileDictionary, _errors, true);
            }

            RunRenderFinished();
            foreach (var error in _codeBroker.GetCodeBlock<string>(Errors))
                if (!_errors.Contains(error)) _errors.Add(error);
            return new GenerationOutput(_fileDictionary, _errors, false);
        }

        public override FileDictionary<string> GenerateCode()
        {
            return _fileDictionary;
        }

        private void RunUpdateProgress(double finished, double total, string statusText)
        {
            if (UpdateProgress != null)
            {
                UpdateProgress(finished, total, statusText);
            }
        }

        private bool CheckForCancelled()
        {
            return _cancelled;
        }

        private void RunRenderFinished()
        {
            if (RenderCompleted != null)
            {
                RenderCompleted();
            }
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be wired directly to a cancel control's
        /// event.
        /// </summary>
        public void CancelRender_Event(object sender, EventArgs e)
        {
            _cancelled = true;
        }
    }
}
