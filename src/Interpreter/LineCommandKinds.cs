/*
 * Each ex command kind is a class nested in LineCommand that passes its own tag number to the base
 * and keeps its arguments in internal readonly fields. Two commands are equal when their tags
 * match and every field declared on the concrete kind is equal under an IEqualityComparer. Those
 * fields are found by reflection, so nested commands, F# lists and options, and the argument
 * records all compare by value. The typed and object Equals overloads and GetHashCode all pass
 * F#'s generic equality comparer to the comparer-taking overloads, so every entry point follows
 * one rule.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vim.Interpreter
{
    /// <summary>
    /// An ex command line: a kind, given by its tag, and the fields of that kind. Kinds without
    /// fields are plain LineCommand values made with their tag.
    /// </summary>
    public partial class LineCommand
    {
        /// <summary>
        /// Equals checks this before any field, so kinds with identical field layouts, such as
        /// CopyTo (10) and MoveTo (15), stay unequal; it is set once by the constructor.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Every nested kind below passes a different constant. Numbers that none of them use, such
        /// as 14 or 18, can only be reached by building a LineCommand with that tag directly.
        /// </summary>
        internal LineCommand(int tag)
        {
            _tag = tag;
        }

        /// <summary>
        /// Public read-only view of the kind number, which never changes after construction.
        /// </summary>
        public int Tag => _tag;

        /// <summary>
        /// Same tag, and each field of the kind's own class equal under the comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false at once for null, a non-LineCommand or a different tag. GetType()
            // gives the concrete kind, so fields come from the nested class: NonPublic includes
            // its internal fields, and DeclaredOnly leaves out inherited ones such as _tag. All
            // stops at the first unequal pair. A field added to a kind is compared with no change
            // here, but a public one would be skipped. For a plain LineCommand, _tag is its only
            // declared field and is compared again. The fields are looked up on every call.
            // Example: two Substitutes over % with a, b and ReplaceAll differ on no field, so the
            // result is true.
            return obj is LineCommand other && other._tag == _tag
                && GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .All(field => comp.Equals(field.GetValue(this), field.GetValue(other)));
        }

        public bool Equals(LineCommand obj)
        {
            // The typed overload uses the same comparer as Equals(object), so both always agree; a
            // null argument fails the pattern test and gives false.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            // Sealed, so no kind can replace the rule; any object that is not a LineCommand gives
            // false.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override int GetHashCode()
        {
            // Sealed like Equals and given the same comparer, so HashSet and Dictionary keys see
            // one rule; the comparer overload it calls must hash equal commands alike for such
            // keys to work.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The fields are internal so that Equals, which reads only non-public fields, compares
        /// them. Each field copies the primary constructor parameter of the same name, and every
        /// kind below follows this pattern.
        /// </summary>
        public class Abbreviate(string leftKeyNotation, string rightKeyNotation, bool allowRemap, FSharpList<AbbreviationMode> abbreviationModes, bool isLocal) : LineCommand(0) { internal readonly string leftKeyNotation = leftKeyNotation; internal readonly string rightKeyNotation = rightKeyNotation; internal readonly bool allowRemap = allowRemap; internal readonly FSharpList<AbbreviationMode> abbreviationModes = abbreviationModes; internal readonly bool isLocal = isLocal; }
        public class AbbreviateClear(FSharpList<AbbreviationMode> abbreviationModes, bool isLocal) : LineCommand(1) { internal readonly FSharpList<AbbreviationMode> abbreviationModes = abbreviationModes; internal readonly bool isLocal = isLocal; }
        public class AddAutoCommand(AutoCommandDefinition autoCommandDefinition) : LineCommand(2) { internal readonly AutoCommandDefinition autoCommandDefinition = autoCommandDefinition; }
        public class Behave(string text) : LineCommand(3) { internal readonly string text = text; }
        public class Call(CallInfo callInfo) : LineCommand(4) { internal readonly CallInfo callInfo = callInfo; }
        public class ChangeDirectory(FSharpList<string> symbolicPath) : LineCommand(5) { internal readonly FSharpList<string> symbolicPath = symbolicPath; }
        /// <summary>
        /// Same fields as ChangeDirectory above; only the tags 5 and 6 tell them apart.
        /// </summary>
        public class ChangeLocalDirectory(FSharpList<string> symbolicPath) : LineCommand(6) { internal readonly FSharpList<string> symbolicPath = symbolicPath; }
        public class ClearKeyMap(FSharpList<KeyRemapMode> keyRemapModes, FSharpList<KeyMapArgument> keyMapArguments) : LineCommand(7) { internal readonly FSharpList<KeyRemapMode> keyRemapModes = keyRemapModes; internal readonly FSharpList<KeyMapArgument> keyMapArguments = keyMapArguments; }
        public class Close(bool hasBang) : LineCommand(8) { internal readonly bool hasBang = hasBang; }
        /// <summary>
        /// Holds two whole commands, which are compared through the comparer, so two Composes match
        /// only when both inner commands match in the same order.
        /// </summary>
        public class Compose(LineCommand first, LineCommand second) : LineCommand(9) { internal readonly LineCommand first = first; internal readonly LineCommand second = second; }
        /// <summary>
        /// Same fields as MoveTo below, so only the tags 10 and 15 keep the two apart; a null count
        /// is how F# stores an absent option.
        /// </summary>
        public class CopyTo(LineRangeSpecifier source, LineRangeSpecifier destination, FSharpOption<int> count) : LineCommand(10) { internal readonly LineRangeSpecifier source = source; internal readonly LineRangeSpecifier destination = destination; internal readonly FSharpOption<int> count = count; }
        public class CSharpScript(CallInfo callInfo) : LineCommand(11) { internal readonly CallInfo callInfo = callInfo; }
        public class CSharpScriptCreateEachTime(CallInfo callInfo) : LineCommand(12) { internal readonly CallInfo callInfo = callInfo; }
        public class DeleteMarks(FSharpList<char> marks) : LineCommand(13) { internal readonly FSharpList<char> marks = marks; }
        /// <summary>
        /// Tag 15 follows DeleteMarks' 13; no nested class takes 14.
        /// </summary>
        public class MoveTo(LineRangeSpecifier source, LineRangeSpecifier destination, FSharpOption<int> count) : LineCommand(15) { internal readonly LineRangeSpecifier source = source; internal readonly LineRangeSpecifier destination = destination; internal readonly FSharpOption<int> count = count; }
        public class Delete(LineRangeSpecifier lineRangeSpecifier, FSharpOption<RegisterName> registerName) : LineCommand(16) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpOption<RegisterName> registerName = registerName; }
        public class FunctionStart(FSharpOption<FunctionDefinition> functionDefinition) : LineCommand(17) { internal readonly FSharpOption<FunctionDefinition> functionDefinition = functionDefinition; }
        /// <summary>
        /// The field's type is written in full because inside LineCommand the bare name Function
        /// would resolve to this nested class.
        /// </summary>
        public class Function(Vim.Interpreter.Function function) : LineCommand(19) { internal readonly Vim.Interpreter.Function function = function; }
        /// <summary>
        /// Each tuple holds two chars and an int; the list and its tuples compare by value under
        /// the comparer.
        /// </summary>
        public class Digraphs(FSharpList<Tuple<char, char, int>> digraphs) : LineCommand(20) { internal readonly FSharpList<Tuple<char, char, int>> digraphs = digraphs; }
        public class DisplayRegisters(FSharpList<RegisterName> registerNames) : LineCommand(21) { internal readonly FSharpList<RegisterName> registerNames = registerNames; }
        public class DisplayMarks(FSharpList<char> marks) : LineCommand(22) { internal readonly FSharpList<char> marks = marks; }
        public class DisplayAbbreviation(FSharpList<AbbreviationMode> abbreviationModes, FSharpOption<string> notation) : LineCommand(23) { internal readonly FSharpList<AbbreviationMode> abbreviationModes = abbreviationModes; internal readonly FSharpOption<string> notation = notation; }
        public class DisplayKeyMap(FSharpList<KeyRemapMode> keyRemapModes, FSharpOption<string> notation) : LineCommand(24) { internal readonly FSharpList<KeyRemapMode> keyRemapModes = keyRemapModes; internal readonly FSharpOption<string> notation = notation; }
        public class DisplayLet(FSharpList<VariableName> variableNames) : LineCommand(25) { internal readonly FSharpList<VariableName> variableNames = variableNames; }
        public class DisplayLines(LineRangeSpecifier lineRangeSpecifier, LineCommandFlags lineCommandFlags) : LineCommand(26) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly LineCommandFlags lineCommandFlags = lineCommandFlags; }
        public class Echo(Expression expression) : LineCommand(27) { internal readonly Expression expression = expression; }
        public class Execute(Expression expression) : LineCommand(28) { internal readonly Expression expression = expression; }
        public class Edit(bool hasBang, FSharpList<string> fileOptions, FSharpOption<string> commandOptions, FSharpList<string> symbolicPath) : LineCommand(29) { internal readonly bool hasBang = hasBang; internal readonly FSharpList<string> fileOptions = fileOptions; internal readonly FSharpOption<string> commandOptions = commandOptions; internal readonly FSharpList<string> symbolicPath = symbolicPath; }
        public class Fold(LineRangeSpecifier lineRangeSpecifier) : LineCommand(31) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; }
        /// <summary>
        /// The command to apply is kept as a LineCommand field, so equality recurses into it. Two
        /// Globals built with separate but equal inner Deletes are therefore equal.
        /// </summary>
        public class Global(LineRangeSpecifier lineRangeSpecifier, string pattern, bool matchPattern, LineCommand lineCommand) : LineCommand(32) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly string pattern = pattern; internal readonly bool matchPattern = matchPattern; internal readonly LineCommand lineCommand = lineCommand; }
        public class Normal(LineRangeSpecifier lineRangeSpecifier, FSharpList<char> keyInputs) : LineCommand(33) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpList<char> keyInputs = keyInputs; }
        public class GoToNextTab(FSharpOption<int> count) : LineCommand(36) { internal readonly FSharpOption<int> count = count; }
        /// <summary>
        /// Same single field as GoToNextTab; only the tags 36 and 37 separate them.
        /// </summary>
        public class GoToPreviousTab(FSharpOption<int> count) : LineCommand(37) { internal readonly FSharpOption<int> count = count; }
        public class Help(string subject) : LineCommand(38) { internal readonly string subject = subject; }
        public class VimHelp(string subject) : LineCommand(39) { internal readonly string subject = subject; }
        public class HostCommand(bool hasBang, string command, string argument) : LineCommand(41) { internal readonly bool hasBang = hasBang; internal readonly string command = command; internal readonly string argument = argument; }
        public class HorizontalSplit(LineRangeSpecifier lineRangeSpecifier, FSharpList<string> fileOptions, FSharpOption<string> commandOption) : LineCommand(42) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpList<string> fileOptions = fileOptions; internal readonly FSharpOption<string> commandOption = commandOption; }
        /// <summary>
        /// Each ConditionalBlock record carries its own command list, so an If compares as deep as
        /// its blocks go.
        /// </summary>
        public class If(FSharpList<ConditionalBlock> blocks) : LineCommand(43) { internal readonly FSharpList<ConditionalBlock> blocks = blocks; }
        public class IfStart(Expression expression) : LineCommand(44) { internal readonly Expression expression = expression; }
        public class ElseIf(Expression expression) : LineCommand(47) { internal readonly Expression expression = expression; }
        public class Join(LineRangeSpecifier lineRangeSpecifier, JoinKind joinKind) : LineCommand(48) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly JoinKind joinKind = joinKind; }
        public class JumpToLastLine(LineRangeSpecifier lineRangeSpecifier) : LineCommand(49) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; }
        public class Let(VariableName variableName, Expression expression) : LineCommand(50) { internal readonly VariableName variableName = variableName; internal readonly Expression expression = expression; }
        public class LetEnvironment(string environmentVariableName, Expression expression) : LineCommand(51) { internal readonly string environmentVariableName = environmentVariableName; internal readonly Expression expression = expression; }
        public class LetRegister(RegisterName registerName, Expression expression) : LineCommand(52) { internal readonly RegisterName registerName = registerName; internal readonly Expression expression = expression; }
        public class Make(bool hasBang, string text) : LineCommand(53) { internal readonly bool hasBang = hasBang; internal readonly string text = text; }
        public class MapKeys(string leftKeyNotation, string rightKeyNotation, FSharpList<KeyRemapMode> keyRemapModes, bool allowRemap, FSharpList<KeyMapArgument> keyMapArguments) : LineCommand(54) { internal readonly string leftKeyNotation = leftKeyNotation; internal readonly string rightKeyNotation = rightKeyNotation; internal readonly FSharpList<KeyRemapMode> keyRemapModes = keyRemapModes; internal readonly bool allowRemap = allowRemap; internal readonly FSharpList<KeyMapArgument> keyMapArguments = keyMapArguments; }
        /// <summary>
        /// The error text is an ordinary field, so two parse errors are equal only when their texts
        /// match.
        /// </summary>
        public class ParseError(string error) : LineCommand(58) { internal readonly string error = error; }
        public class PutAfter(LineRangeSpecifier lineRangeSpecifier, FSharpOption<RegisterName> registerName) : LineCommand(60) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpOption<RegisterName> registerName = registerName; }
        public class PutBefore(LineRangeSpecifier lineRangeSpecifier, FSharpOption<RegisterName> registerName) : LineCommand(61) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpOption<RegisterName> registerName = registerName; }
        public class OpenListWindow(ListKind listKind) : LineCommand(62) { internal readonly ListKind listKind = listKind; }
        public class NavigateToListItem(ListKind listKind, NavigationKind navigationKind, FSharpOption<int> argument, bool hasBang) : LineCommand(63) { internal readonly ListKind listKind = listKind; internal readonly NavigationKind navigationKind = navigationKind; internal readonly FSharpOption<int> argument = argument; internal readonly bool hasBang = hasBang; }
        public class Quit(bool hasBang) : LineCommand(64) { internal readonly bool hasBang = hasBang; }
        public class QuitAll(bool hasBang) : LineCommand(65) { internal readonly bool hasBang = hasBang; }
        public class QuitWithWrite(LineRangeSpecifier lineRangeSpecifier, bool hasBang, FSharpList<string> fileOptions, FSharpOption<string> filePath) : LineCommand(66) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly bool hasBang = hasBang; internal readonly FSharpList<string> fileOptions = fileOptions; internal readonly FSharpOption<string> filePath = filePath; }
        public class ReadFile(LineRangeSpecifier lineRangeSpecifier, FSharpList<string> fileOptions, string filePath) : LineCommand(67) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpList<string> fileOptions = fileOptions; internal readonly string filePath = filePath; }
        public class ReadCommand(LineRangeSpecifier lineRangeSpecifier, string commandText) : LineCommand(68) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly string commandText = commandText; }
        public class RemoveAutoCommands(AutoCommandDefinition autoCommandDefinition) : LineCommand(70) { internal readonly AutoCommandDefinition autoCommandDefinition = autoCommandDefinition; }
        public class Retab(LineRangeSpecifier lineRangeSpecifier, bool hasBang, FSharpOption<int> tabStop) : LineCommand(71) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly bool hasBang = hasBang; internal readonly FSharpOption<int> tabStop = tabStop; }
        public class Set(FSharpList<string> setArguments) : LineCommand(72) { internal readonly FSharpList<string> setArguments = setArguments; }
        public class Search(LineRangeSpecifier lineRangeSpecifier, SearchPath searchPath, string pattern) : LineCommand(73) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly SearchPath searchPath = searchPath; internal readonly string pattern = pattern; }
        public class ShellCommand(LineRangeSpecifier lineRangeSpecifier, string commandText) : LineCommand(75) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly string commandText = commandText; }
        public class ShiftLeft(LineRangeSpecifier lineRangeSpecifier, int count) : LineCommand(76) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly int count = count; }
        /// <summary>
        /// Same fields as ShiftLeft; the tags 76 and 77 keep them apart.
        /// </summary>
        public class ShiftRight(LineRangeSpecifier lineRangeSpecifier, int count) : LineCommand(77) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly int count = count; }
        public class Sort(LineRangeSpecifier lineRangeSpecifier, bool hasBang, SortFlags sortFlags, FSharpOption<string> pattern) : LineCommand(78) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly bool hasBang = hasBang; internal readonly SortFlags sortFlags = sortFlags; internal readonly FSharpOption<string> pattern = pattern; }
        public class Source(bool hasBang, string filePath) : LineCommand(79) { internal readonly bool hasBang = hasBang; internal readonly string filePath = filePath; }
        public class TabNew(FSharpList<string> symbolicPath) : LineCommand(82) { internal readonly FSharpList<string> symbolicPath = symbolicPath; }
        public class VimGrep(FSharpOption<int> count, bool hasBang, string pattern, VimGrepFlags flags, string filePattern) : LineCommand(84) { internal readonly FSharpOption<int> count = count; internal readonly bool hasBang = hasBang; internal readonly string pattern = pattern; internal readonly VimGrepFlags flags = flags; internal readonly string filePattern = filePattern; }
        /// <summary>
        /// Field layout matches HorizontalSplit; only the tags 85 and 42 differ.
        /// </summary>
        public class VerticalSplit(LineRangeSpecifier lineRangeSpecifier, FSharpList<string> fileOptions, FSharpOption<string> commandOption) : LineCommand(85) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpList<string> fileOptions = fileOptions; internal readonly FSharpOption<string> commandOption = commandOption; }
        /// <summary>
        /// substituteFlags is a Flags enum, so a value such as ReplaceAll | IgnoreCase (8 + 16 =
        /// 24) is a single field that must match as a whole.
        /// </summary>
        public class Substitute(LineRangeSpecifier lineRangeSpecifier, string pattern, string replace, SubstituteFlags substituteFlags) : LineCommand(86) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly string pattern = pattern; internal readonly string replace = replace; internal readonly SubstituteFlags substituteFlags = substituteFlags; }
        public class SubstituteRepeat(LineRangeSpecifier lineRangeSpecifier, SubstituteFlags substituteFlags) : LineCommand(87) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly SubstituteFlags substituteFlags = substituteFlags; }
        public class Unabbreviate(string keyNotation, FSharpList<AbbreviationMode> abbreviationModes, bool isLocal) : LineCommand(88) { internal readonly string keyNotation = keyNotation; internal readonly FSharpList<AbbreviationMode> abbreviationModes = abbreviationModes; internal readonly bool isLocal = isLocal; }
        public class Unlet(bool hasBang, FSharpList<string> names) : LineCommand(90) { internal readonly bool hasBang = hasBang; internal readonly FSharpList<string> names = names; }
        public class UnmapKeys(string keyNotation, FSharpList<KeyRemapMode> keyRemapModes, FSharpList<KeyMapArgument> keyMapArguments) : LineCommand(91) { internal readonly string keyNotation = keyNotation; internal readonly FSharpList<KeyRemapMode> keyRemapModes = keyRemapModes; internal readonly FSharpList<KeyMapArgument> keyMapArguments = keyMapArguments; }
        public class Write(LineRangeSpecifier lineRangeSpecifier, bool hasBang, FSharpList<string> fileOptions, FSharpOption<string> filePath) : LineCommand(92) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly bool hasBang = hasBang; internal readonly FSharpList<string> fileOptions = fileOptions; internal readonly FSharpOption<string> filePath = filePath; }
        /// <summary>
        /// Two bools in order, so swapping them gives a different command; LineCommandTest checks
        /// that the hashes differ too.
        /// </summary>
        public class WriteAll(bool hasBang, bool quit) : LineCommand(93) { internal readonly bool hasBang = hasBang; internal readonly bool quit = quit; }
        public class Yank(LineRangeSpecifier lineRangeSpecifier, FSharpOption<RegisterName> registerNames, FSharpOption<int> count) : LineCommand(94) { internal readonly LineRangeSpecifier lineRangeSpecifier = lineRangeSpecifier; internal readonly FSharpOption<RegisterName> registerNames = registerNames; internal readonly FSharpOption<int> count = count; }
    }
}
