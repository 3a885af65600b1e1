/*
 * Wraps a named delegate that computes a value from a ReportInfo and string arguments, and parses
 * call text such as "f(a=1, b=2)" into a name and an argument dictionary. The name and argument
 * parsers do not check the text's shape, so IsFunction is the validating step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NorroRio.ProjectARC.Analyzer
{
    public class ReportFunction
    {
        private Func<ReportInfo, IDictionary<string, string>, object> _func;

        public string Name { get; private set; }

        public ReportFunction(string name, Func<ReportInfo, IDictionary<string, string>, object> func)
        {
            _func = func;
            Name = name;
        }

        public object Calc(ReportInfo reportInfo, IDictionary<string, string> args)
        {
            return _func.Invoke(reportInfo, args);
        }

        public static bool IsFunction(string function)
        {
            // Matches a word, parentheses and zero or more comma-separated key=value word pairs:
            // "f()" and "f(a=1,b=2)" pass, "f(a)" fails.
            return Regex.IsMatch(function, @"^\w+\s*\((\s*(\w+\s*=\s*\w+)(\s*,\s*?\w+\s*=\s*\w+)*)?\s*\)\s*$");
        }

        public static string GetFunctionName(string function)
        {
            return Regex.Match(function, @"^\w+(?=\s*\()").Value;
        }

        public static IDictionary<string, string> GetArguments(string function)
        {
            // Each pair is split on '=' and trimmed, so a repeated key makes ToDictionary throw.
            return Regex.Matches(function, @"(?<=\s*,?)\w+\s*=\s*\w+(?=,?\s*)").Cast<Match>().Select(r => r.Value.Split('=')).ToDictionary(r => r[0].Trim(), r => r[1].Trim());
        }
    }
}
