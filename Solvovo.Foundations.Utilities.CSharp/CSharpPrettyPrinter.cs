/*
 * Re-indents C# text line by line. PrettyPrint splits on Environment.NewLine, trims each line, and
 * holds one line in _previousLine, so each incoming line can drop itself or the held line before
 * the held one is written. A line that is exactly "}" lowers _indentLevel before it is written,
 * and one that is exactly "{" raises it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Solvovo.Foundations.FoundationEngine;

namespace Solvovo.Foundations.Utilities.CSharp
{
    public class CSharpPrettyPrinter : IPrettyPrinter
    {
        private int _indentLevel;
        private readonly int _tabStop;
        private string _previousLine = string.Empty;

        private readonly string _blockOpenString = "{";
        private readonly string _blockCloseString = "}";

        public CSharpPrettyPrinter(int tabStop)
        {
            _tabStop = tabStop;
        }

        /// <summary>
        /// With tab stop 4, the lines "a", "{", "", "b", "}" come out as "a", "{", four spaces and
        /// "b", then "}". The blank after "{" is skipped, and the empty line held at the start is
        /// removed by the final Trim.
        /// </summary>
        public string PrettyPrint(string input)
        {
            var lines = BreakStringIntoList(input);
            var sb = new StringBuilder();

            foreach(var originalLine in lines)
            {
                var line = originalLine.Trim();

                if(ShouldOmitNextLine(line))
                {
                    continue;
                }

                // A held blank line is replaced, not written, when a brace follows it.
                if(ShouldOmitPreviousLine(line))
                {
                    _previousLine = line;
                    continue;
                }

                if(ShouldDecrementIndent(_previousLine))
                {
                    DecrementIndent();
                }

                sb.AppendLine(IndentLine(_previousLine));

                if(ShouldIncrementIndent(_previousLine))
                {
                    IncrementIndent();
                }

                _previousLine = line;
            }

            // The last line is still held after the loop and is flushed here.
            if(ShouldDecrementIndent(_previousLine))
            {
                DecrementIndent();
            }

            sb.AppendLine(IndentLine(_previousLine));
            return sb.ToString().Trim();
        }

        private bool ShouldIncrementIndent(string line)
        {
            if(line == _blockOpenString)
            {
                return true;
            }

            return false;
        }

        private bool ShouldDecrementIndent(string line)
        {
            return line == _blockCloseString;
        }

        private bool ShouldOmitNextLine(string nextLine)
        {
            // Skips a blank right after "{" or after a held blank, which collapses runs of blank
            // lines to one.
            if(_previousLine == _blockOpenString && nextLine == string.Empty)
            {
                return true;
            }

            if(_previousLine == string.Empty && nextLine == string.Empty)
            {
                return true;
            }

            return false;
        }

        private bool ShouldOmitPreviousLine(string nextLine)
        {
            if (_previousLine == string.Empty && nextLine == _blockCloseString)
            {
                return true;
            }

            if (_previousLine == string.Empty && nextLine == _blockOpenString)
            {
                return true;
            }

            return false;
        }

        private string IndentLine(string line)
        {
            return GetTabStops(_indentLevel) + line;
        }

        private string GetTabStops(int indentLevel)
        {
            var tabs = new StringBuilder();
            // Spaces, not tabs: level 2 with tab stop 4 gives eight.
            for (var i = 0; i < indentLevel * _tabStop; i++)
            {
                tabs.Append(" ");
            }

            return tabs.ToString();
        }

        private void DecrementIndent()
        {
            // Keeps the depth at zero or above when "}" lines outnumber "{" lines.
            if(_indentLevel > 0)
            {
                _indentLevel--;
            }
        }

        private void IncrementIndent()
        {
            _indentLevel++;
        }

        private static List<string> BreakStringIntoList(string input)
        {
            return new List<string>(input.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }
    }
}
