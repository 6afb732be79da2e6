// Stand-in for Microsoft.Vbe.Interop (the VBA extensibility object model: VBProject, References, VBComponents,
// CodeModule). A workbook here is a plain text file in the Excel stand-in's own format:
//
//   ' any comment line before the first keyword
//   Project <name>                          the VBA project name (what a Reference to this file is called)
//   Reference <name> <path>                 a reference saved with the workbook (optional, repeatable)
//   Module <name>                           a standard module; its code lines follow up to "End Module"
//   Class <name>                            a class module, likewise up to "End Class"
//
// Inside a module, lines "' @<Key> <value>" are directives the Excel stand-in reads (e.g. "' @Compute sum",
// "' @OutputMode NUMERIC"); procedures are the lines "[Public|Private] Function|Sub|Property Get|Let|Set <name>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Microsoft.Vbe.Interop
{
    public enum vbext_ComponentType
    {
        vbext_ct_StdModule = 1,
        vbext_ct_ClassModule = 2,
        vbext_ct_MSForm = 3,
        vbext_ct_Document = 100
    }

    public enum vbext_ProcKind
    {
        vbext_pk_Proc = 0,
        vbext_pk_Let = 1,
        vbext_pk_Set = 2,
        vbext_pk_Get = 3
    }

    public class VBProject
    {
        internal const int NameConflict = unchecked((int)0x800A802D);
        internal const int FileError = unchecked((int)0x800A03EC);

        public References References { get; }
        public VBComponents VBComponents { get; }

        internal string Name { get; }
        internal string FilePath { get; }

        VBProject(string name, string filePath, List<VBComponent> components)
        {
            Name = name;
            FilePath = filePath;
            VBComponents = new VBComponents(components);
            References = new References(this);
        }

        /// <summary>Reads a workbook file; a missing file or a file not in this format is a COM error, as Excel gives.</summary>
        internal static VBProject Load(string path)
        {
            if (!File.Exists(path))
                throw new COMException($"Sorry, we couldn't find {path}.", FileError);

            var lines = File.ReadAllLines(path);
            string projectName = null;
            var references = new List<KeyValuePair<string, string>>();
            var components = new List<VBComponent>();
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("'")) continue;
                var words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                switch (words[0])
                {
                    case "Project" when words.Length >= 2:
                        projectName = words[1];
                        break;
                    case "Reference" when words.Length == 3:
                        references.Add(new KeyValuePair<string, string>(words[1], words[2]));
                        break;
                    case "Module" when words.Length >= 2:
                    case "Class" when words.Length >= 2:
                        var end = "End " + words[0];
                        var code = new List<string>();
                        for (i++; i < lines.Length && lines[i].Trim() != end; i++)
                            code.Add(lines[i]);
                        if (i == lines.Length)
                            throw new COMException($"{path}: \"{end}\" missing for {words[1]}", FileError);
                        components.Add(new VBComponent(words[1],
                            words[0] == "Module" ? vbext_ComponentType.vbext_ct_StdModule : vbext_ComponentType.vbext_ct_ClassModule,
                            new CodeModule(code)));
                        break;
                    default:
                        throw new COMException($"{path}: the file format or file extension is not valid (line {i + 1})", FileError);
                }
            }
            if (projectName == null)
                throw new COMException($"{path}: the file format or file extension is not valid (no Project line)", FileError);

            var project = new VBProject(projectName, path, components);
            foreach (var reference in references)
                project.References.AddSaved(reference.Key, reference.Value);
            return project;
        }

        /// <summary>The procedure of that name and kind in any standard module, or null.</summary>
        internal VBComponent FindModuleWithProc(string procName)
        {
            return VBComponents.Items.FirstOrDefault(c => c.Type == vbext_ComponentType.vbext_ct_StdModule &&
                                                          c.CodeModule.ProcNames(vbext_ProcKind.vbext_pk_Proc)
                                                              .Contains(procName, StringComparer.OrdinalIgnoreCase));
        }
    }

    public class References : IEnumerable
    {
        readonly VBProject owner;
        readonly List<Reference> items = new List<Reference>();

        internal References(VBProject owner)
        {
            this.owner = owner;
        }

        internal IEnumerable<Reference> Items => items;

        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();

        /// <summary>Adds a reference to another VBA project file; its project name must not be taken yet.</summary>
        public Reference AddFromFile(string fileName)
        {
            var project = VBProject.Load(fileName);
            if (project.Name.Equals(owner.Name, StringComparison.OrdinalIgnoreCase) ||
                items.Any(r => r.Name.Equals(project.Name, StringComparison.OrdinalIgnoreCase)))
                throw new COMException("Name conflicts with existing module, project, or object library", VBProject.NameConflict);
            var reference = new Reference(project.Name, Path.GetFullPath(fileName), project);
            items.Add(reference);
            return reference;
        }

        public void Remove(Reference reference)
        {
            if (!items.Remove(reference))
                throw new COMException("Object library not registered", VBProject.FileError);
        }

        /// <summary>A reference stored in the workbook file; its target is read only when it is used.</summary>
        internal void AddSaved(string name, string path)
        {
            items.Add(new Reference(name, path, null));
        }
    }

    public class Reference
    {
        public string Name { get; }
        public string FullPath { get; }
        VBProject project;

        internal Reference(string name, string fullPath, VBProject project)
        {
            Name = name;
            FullPath = fullPath;
            this.project = project;
        }

        /// <summary>The referenced project; a reference whose file is gone is broken (a COM error).</summary>
        internal VBProject Project => project ?? (project = VBProject.Load(FullPath));
    }

    public class VBComponents : IEnumerable
    {
        internal readonly List<VBComponent> Items;

        internal VBComponents(List<VBComponent> items)
        {
            Items = items;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public class VBComponent
    {
        public string Name { get; }
        public vbext_ComponentType Type { get; }
        public CodeModule CodeModule { get; }

        internal VBComponent(string name, vbext_ComponentType type, CodeModule codeModule)
        {
            Name = name;
            Type = type;
            CodeModule = codeModule;
        }
    }

    public class CodeModule
    {
        static readonly Regex ProcHeader = new Regex(
            @"^\s*(?:(?:Public|Private|Friend)\s+)?(?:Static\s+)?(Function|Sub|Property\s+Get|Property\s+Let|Property\s+Set)\s+(\w+)",
            RegexOptions.IgnoreCase);
        static readonly Regex Directive = new Regex(@"^\s*'\s*@(\w+)\s+(.*?)\s*$");

        readonly List<string> lines;

        internal CodeModule(List<string> lines)
        {
            this.lines = lines;
        }

        public int CountOfLines => lines.Count;

        /// <summary>The lines before the first procedure.</summary>
        public int CountOfDeclarationLines
        {
            get
            {
                var first = lines.FindIndex(l => ProcHeader.IsMatch(l));
                return first < 0 ? lines.Count : first;
            }
        }

        /// <summary>The procedure that holds a (1-based) line: the last procedure header at or above it.</summary>
        public string get_ProcOfLine(int line, out vbext_ProcKind procKind)
        {
            if (line < 1 || line > lines.Count)
                throw new COMException($"Line {line} out of range 1..{lines.Count}", VBProject.FileError);
            for (int i = line - 1; i >= 0; i--)
            {
                var match = ProcHeader.Match(lines[i]);
                if (!match.Success) continue;
                procKind = KindOf(match.Groups[1].Value);
                return match.Groups[2].Value;
            }
            procKind = vbext_ProcKind.vbext_pk_Proc;
            return null;
        }

        static vbext_ProcKind KindOf(string keyword)
        {
            var k = Regex.Replace(keyword, @"\s+", " ").ToLowerInvariant();
            return k == "property get" ? vbext_ProcKind.vbext_pk_Get
                : k == "property let" ? vbext_ProcKind.vbext_pk_Let
                : k == "property set" ? vbext_ProcKind.vbext_pk_Set
                : vbext_ProcKind.vbext_pk_Proc;
        }

        internal IEnumerable<string> ProcNames(vbext_ProcKind kind)
        {
            foreach (var l in lines)
            {
                var match = ProcHeader.Match(l);
                if (match.Success && KindOf(match.Groups[1].Value) == kind)
                    yield return match.Groups[2].Value;
            }
        }

        /// <summary>The value of a "' @Key value" directive line, or null.</summary>
        internal string GetDirective(string key)
        {
            foreach (var l in lines)
            {
                var match = Directive.Match(l);
                if (match.Success && match.Groups[1].Value.Equals(key, StringComparison.OrdinalIgnoreCase))
                    return match.Groups[2].Value;
            }
            return null;
        }
    }
}
