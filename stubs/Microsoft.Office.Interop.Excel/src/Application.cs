// Stand-in for Microsoft.Office.Interop.Excel (Excel driven through COM) as the 009 connector uses it: an
// in-process "Excel" (no separate process, so the connector's process lookup finds none) that opens workbooks in
// the plain format of the Microsoft.Vbe.Interop stand-in and, through the framework add-in's facade, runs the
// calculation each Telneria_ module names ("' @Compute <kind>") over the keys and rows it is given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Vbe.Interop;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        internal const int CannotRunMacro = unchecked((int)0x800A03EC);
        const int ServerUnavailable = unchecked((int)0x800706BA);

        bool quit;
        readonly Workbooks workbooks;

        public Application()
        {
            workbooks = new Workbooks(this);
        }

        public string Caption
        {
            get
            {
                CheckAlive();
                return "Microsoft Excel";
            }
        }

        /// <summary>
        /// Ready is always true here, where Excel reports false while it is busy.
        /// </summary>
        public bool Ready
        {
            get
            {
                CheckAlive();
                return true;
            }
        }

        public Workbooks Workbooks
        {
            get
            {
                CheckAlive();
                return workbooks;
            }
        }

        public void Quit()
        {
            CheckAlive();
            workbooks.Close();
            quit = true;
        }

        /// <summary>
        /// Runs a macro "Project.Procedure" (or "Procedure") found in an open workbook or in a project an open
        /// workbook references. The framework's CreateKeywiseCalculationFacade gives the calculation facade.
        /// </summary>
        public object Run(object Macro, params object[] args)
        {
            CheckAlive();
            var name = Convert.ToString(Macro, CultureInfo.InvariantCulture) ?? "";
            var dot = name.LastIndexOf('.');
            var projectName = dot < 0 ? null : name.Substring(0, dot);
            var procName = name.Substring(dot + 1);

            foreach (var project in workbooks.Opened.SelectMany(w => new[] { w.VBProject }
                         .Concat(w.VBProject.References.Items.Select(r => r.Project))))
            {
                if (projectName != null && !project.Name.Equals(projectName, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (project.FindModuleWithProc(procName) == null)
                    continue;
                // Of all the macros it can find, this stub runs only
                // CreateKeywiseCalculationFacade and throws for any other, whereas Excel runs
                // whatever VBA procedure it finds.
                if (procName.Equals("CreateKeywiseCalculationFacade", StringComparison.OrdinalIgnoreCase))
                    return new KeywiseCalculationFacade(this);
                throw new COMException($"The macro '{name}' is not one this Excel stand-in can run.", CannotRunMacro);
            }
            throw new COMException($"Cannot run the macro '{name}'. The macro may not be available in this workbook or all macros may be disabled.",
                CannotRunMacro);
        }

        internal Workbook FindWorkbook(string fileName)
        {
            return workbooks.Opened.FirstOrDefault(w => w.Name.Equals(fileName, StringComparison.OrdinalIgnoreCase));
        }

        void CheckAlive()
        {
            if (quit)
                throw new COMException("The RPC server is unavailable.", ServerUnavailable);
        }
    }

    public class Workbooks
    {
        readonly Application application;
        internal readonly List<Workbook> Opened = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null)
        {
            var workbook = new Workbook(this, VBProject.Load(Filename), Path.GetFileName(Filename));
            Opened.Add(workbook);
            return workbook;
        }

        public void Close()
        {
            Opened.Clear();
        }

        internal void Remove(Workbook workbook)
        {
            Opened.Remove(workbook);
        }
    }

    public class Workbook
    {
        readonly Workbooks owner;

        internal Workbook(Workbooks owner, VBProject project, string name)
        {
            this.owner = owner;
            VBProject = project;
            Name = name;
        }

        public VBProject VBProject { get; }

        public string Name { get; }

        /// <summary>Closes the workbook; nothing is ever written back to the file.</summary>
        public void Close(object SaveChanges = null)
        {
            owner.Remove(this);
        }
    }

    /// <summary>
    /// What the framework add-in's CreateKeywiseCalculationFacade returns: runs a module, named as
    /// 'File.xlsm'!Module, over rows of aligned signal values (one row per key) and gives one value per key.
    /// </summary>
    public class KeywiseCalculationFacade
    {
        const string NaNMarker = "#Sq_NaN#";
        static readonly Regex ModuleReference = new Regex(@"^'(?<file>[^']+)'!(?<module>\w+)$");

        readonly Application application;
        double runningTotal;

        internal KeywiseCalculationFacade(Application application)
        {
            this.application = application;
        }

        public string ComputeOutputMode(string moduleRef)
        {
            return FindModule(moduleRef).CodeModule.GetDirective("OutputMode") ?? "";
        }

        public object[] Execute(string moduleRef, object[] keys, object[] rows, object[] types, int nSignals)
        {
            var module = FindModule(moduleRef);
            var compute = (module.CodeModule.GetDirective("Compute") ?? "").ToLowerInvariant();
            var result = new object[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                var row = i < rows.Length ? rows[i] as object[] : null;
                if (row == null) continue;
                var values = row.Take(nSignals).ToArray();
                switch (compute)
                {
                    case "sum":
                        result[i] = Numbers(values).Sum();
                        break;
                    case "mean":
                        var numbers = Numbers(values).ToList();
                        result[i] = numbers.Count == 0 ? (object)NaNMarker : numbers.Average();
                        break;
                    case "first":
                        result[i] = values.Length == 0 ? null : values[0];
                        break;
                    case "concat":
                        result[i] = string.Join(" ", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
                        break;
                    case "nan":
                        // VBA has no NaN: a row with a missing or non-numeric input gives the framework's marker.
                        result[i] = values.Any(v => !IsNumber(v)) ? (object)NaNMarker : Numbers(values).Sum();
                        break;
                    case "stateful":
                        // Keeps a total across keys, so the answer for a key depends on the keys before it.
                        runningTotal += Numbers(values).Sum();
                        result[i] = runningTotal;
                        break;
                    default:
                        throw new COMException($"Run-time error in {moduleRef}: unknown calculation '{compute}'", Application.CannotRunMacro);
                }
            }
            return result;
        }

        VBComponent FindModule(string moduleRef)
        {
            var match = ModuleReference.Match(moduleRef ?? "");
            var workbook = match.Success ? application.FindWorkbook(match.Groups["file"].Value) : null;
            var module = workbook?.VBProject.VBComponents.Items.FirstOrDefault(c =>
                c.Type == vbext_ComponentType.vbext_ct_StdModule &&
                c.Name.Equals(match.Groups["module"].Value, StringComparison.OrdinalIgnoreCase));
            if (module == null || !module.CodeModule.ProcNames(vbext_ProcKind.vbext_pk_Proc).Contains("CreateExecutor", StringComparer.OrdinalIgnoreCase))
                throw new COMException($"Cannot run the macro '{moduleRef}.CreateExecutor'. The macro may not be available in this workbook.",
                    Application.CannotRunMacro);
            return module;
        }

        static bool IsNumber(object value)
        {
            if (value == null || value is string || value is bool) return false;
            try
            {
                return !double.IsNaN(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return false;
            }
        }

        static IEnumerable<double> Numbers(IEnumerable<object> values)
        {
            return values.Where(IsNumber).Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
        }
    }
}
