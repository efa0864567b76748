using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vim.Interpreter
{
    /// <summary>A line range as written, such as "%" or "1,5".</summary>
    public sealed record LineRangeSpecifier(string Text)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>An expression, as its text.</summary>
    public sealed record Expression(string Text)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>A call of a function by name with its arguments.</summary>
    public sealed record CallInfo(string Name, string Arguments)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>An autocommand: its group, events, file patterns and command.</summary>
    public sealed record AutoCommandDefinition(string Group, FSharpList<string> Events, FSharpList<string> Patterns, string Command)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>A function's name and parameter names.</summary>
    public sealed record FunctionDefinition(string Name, FSharpList<string> Parameters);

    /// <summary>A function: its definition and the commands of its body.</summary>
    public sealed record Function(FunctionDefinition Definition, FSharpList<LineCommand> LineCommands)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>One block of an if: its condition, none for else, and its commands.</summary>
    public sealed record ConditionalBlock(FSharpOption<Expression> Condition, FSharpList<LineCommand> LineCommands);

    /// <summary>The name of a variable.</summary>
    public sealed record VariableName(string Name)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>A register, by its char.</summary>
    public sealed record RegisterName(char Char)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>How a join treats white space: a bang keeps it as it is.</summary>
    public sealed record JoinKind(bool KeepWhiteSpace)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>The direction of a search.</summary>
    public sealed record SearchPath(bool Forward)
    {
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }

    /// <summary>The modes an abbreviation works in.</summary>
    public enum AbbreviationMode
    {
        Insert,
        Command
    }

    /// <summary>The modes a key mapping works in.</summary>
    public enum KeyRemapMode
    {
        Normal,
        Visual,
        Select,
        OperatorPending,
        Insert,
        Command,
        Language
    }

    /// <summary>The special arguments of a key mapping.</summary>
    public enum KeyMapArgument
    {
        Buffer,
        Silent,
        Special,
        Script,
        Expr,
        Unique,
        NoWait
    }

    /// <summary>How lines are printed: as a list, with numbers, or plain.</summary>
    [Flags]
    public enum LineCommandFlags
    {
        None = 0,
        List = 1,
        AddLineNumber = 2,
        Print = 4
    }

    /// <summary>The options of a sort.</summary>
    [Flags]
    public enum SortFlags
    {
        None = 0,
        IgnoreCase = 1,
        Decimal = 2,
        Float = 4,
        Hexadecimal = 8,
        Octal = 16,
        Binary = 32,
        Unique = 64,
        MatchPattern = 128
    }

    /// <summary>The options of a vimgrep.</summary>
    [Flags]
    public enum VimGrepFlags
    {
        None = 0,
        AllMatchesPerLine = 1,
        NoJumpToFirst = 2
    }

    /// <summary>The options of a substitute.</summary>
    [Flags]
    public enum SubstituteFlags
    {
        None = 0,
        KeepFlags = 1,
        Confirm = 2,
        SuppressError = 4,
        ReplaceAll = 8,
        IgnoreCase = 16,
        OrdinalCase = 32,
        ReportOnly = 64,
        PrintLast = 128,
        PrintLastWithNumber = 256,
        PrintLastWithList = 512,
        UsePreviousSearchPattern = 1024
    }

    /// <summary>The error list or the location list.</summary>
    public enum ListKind
    {
        Error,
        Location
    }

    /// <summary>Which item of a list to go to.</summary>
    public enum NavigationKind
    {
        First,
        Last,
        Next,
        Previous
    }
}
