/*
 * Checks the wizard's SQL upgrade scripts against the data provider's C# sources without a
 * database. The solution folder is found by walking up from the base directory. The script list is
 * read from upd.gc, and every script is parsed with the T-SQL parser. One test needs every script
 * to parse cleanly. Another matches each procedure call found by regex in the sources with a
 * CREATE PROCEDURE that accepts that many arguments. The last needs every table named in a string
 * literal to be created by some script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace personalplaner.tests
{
    /// <summary>
    /// Checks the DatabaseWizard's scripts (listed in upd.gc) against the data layer
    /// (personalplaner.dataprovider).
    /// </summary>
    public class DatabaseScriptTests
    {
        internal static string Root()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // When no parent folder holds Personalplaner.sln, dir becomes null at the drive root
            // and the loop throws NullReferenceException.
            while (!File.Exists(Path.Combine(dir.FullName, "Personalplaner.sln")))
                dir = dir.Parent;
            return dir.FullName;
        }

        static IEnumerable<string> ScriptFiles()
        {
            var wizard = Path.Combine(Root(), "personalplaner.databasewizard");
            var doc = new XmlDocument();
            doc.Load(Path.Combine(wizard, "upd.gc"));
            // Paths in upd.gc are relative to the wizard folder, and the list keeps the file's
            // order.
            return doc.SelectNodes("root/upgrade/file").Cast<XmlNode>().Select(n => Path.Combine(wizard, n.InnerText.Trim())).ToList();
        }

        static TSqlScript Parse(string file)
        {
            IList<ParseError> errors;
            using (var reader = new StreamReader(file))
            {
                // The constructor argument turns quoted identifiers on for parsing.
                var script = (TSqlScript)new TSql160Parser(true).Parse(reader, out errors);
                // Asserting here makes every caller fail with the file name and each error's line
                // and message.
                Assert.True(errors.Count == 0, file + ": " + string.Join("; ", errors.Select(e => e.Line + ": " + e.Message)));
                return script;
            }
        }

        static List<TSqlStatement> Statements()
        {
            // All statements of all batches of all scripts, in upd.gc order.
            return ScriptFiles().SelectMany(f => Parse(f).Batches).SelectMany(b => b.Statements).ToList();
        }

        static List<string> Sources()
        {
            // Every .cs file below the data provider's src folder, read fully as text.
            return Directory.GetFiles(Path.Combine(Root(), "personalplaner.dataprovider", "src"), "*.cs", SearchOption.AllDirectories)
                .Select(File.ReadAllText).ToList();
        }

        [Fact]
        public void ScriptsParseWithoutErrors()
        {
            // The parser splits at GO and also rejects a CREATE PROCEDURE that is not alone in its batch.
            Assert.NotEmpty(ScriptFiles());
            // Each script must also give at least one batch.
            foreach (var file in ScriptFiles())
                Assert.NotEmpty(Parse(file).Batches);
        }

        [Fact]
        public void CalledProceduresExistWithTheirParameterCount()
        {
            // ToDictionary throws when two scripts create a procedure of the same name, compared
            // ignoring case.
            var procs = Statements().OfType<CreateProcedureStatement>()
                .ToDictionary(p => p.ProcedureReference.Name.BaseIdentifier.Value, p => p.Parameters, StringComparer.OrdinalIgnoreCase);
            var called = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The pattern matches new …Querry(x, "name" or SetSTPName("name" and captures the
            // procedure name.
            foreach (var src in Sources())
                foreach (Match call in Regex.Matches(src, @"(?:new\s+[\w.]*Querry\s*\(\s*\w+\s*,\s*|SetSTPName\s*\(\s*)""(\w+)"""))
                {
                    var name = call.Groups[1].Value;
                    var rest = src.Substring(call.Index + call.Length);
                    // The first Execute call after the name ends that call's parameter list, and
                    // the AddParameter calls before it are counted.
                    var execute = Regex.Match(rest, @"\.Execute\w*\s*\(");
                    Assert.True(execute.Success, name + ": no Execute after the call");
                    var count = Regex.Matches(rest.Substring(0, execute.Index), @"AddParameter\s*\(").Count;
                    IList<ProcedureParameter> parameters;
                    Assert.True(procs.TryGetValue(name, out parameters), "no script creates procedure " + name);
                    // Fewer arguments pass only when every declared parameter left over has a
                    // default value. For example, 2 AddParameter calls against 3 declared
                    // parameters pass if the third has a default; 4 calls against 3 fail.
                    Assert.True(count <= parameters.Count && parameters.Skip(count).All(p => p.Value != null),
                        string.Format("{0}: called with {1} parameters, declared with {2}", name, count, parameters.Count));
                    called.Add(name);
                }
            // This floor makes a pattern that stops matching fail the test instead of passing with
            // nothing checked.
            Assert.True(called.Count >= 63, "procedures called: " + called.Count);
        }

        [Fact]
        public void InlineSqlTablesExist()
        {
            var tables = new HashSet<string>(Statements().OfType<CreateTableStatement>().Select(t => t.SchemaObjectName.BaseIdentifier.Value),
                StringComparer.OrdinalIgnoreCase);
            // String literals are found first, as verbatim strings with doubled quotes or regular
            // strings with escapes on one line. The name after from, into, update or join is then
            // taken from each literal, and names starting with sys are left out.
            var named = Sources()
                .SelectMany(src => Regex.Matches(src, @"@""(?:[^""]|"""")*""|""(?:[^""\\\r\n]|\\.)*""").Cast<Match>())
                .SelectMany(literal => Regex.Matches(literal.Value, @"\b(?:from|into|update|join)\s+([\w.]+)", RegexOptions.IgnoreCase).Cast<Match>())
                .Select(m => m.Groups[1].Value)
                .Where(t => !t.StartsWith("sys", StringComparison.OrdinalIgnoreCase))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            Assert.NotEmpty(named);
            // Asserting on the missing names puts them in the failure message.
            Assert.Empty(named.Where(t => !tables.Contains(t)));
        }
    }
}
