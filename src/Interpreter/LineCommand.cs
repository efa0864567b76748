/*
 * Computes a structural hash for a LineCommand by switching on its Tag, casting to the matching
 * case class and folding that case's fields into a running integer seeded with the tag number.
 * Three local helpers hold the shared fold step and the handling of strings and F# options. Nested
 * values such as ranges, expressions, mode sets and child commands are hashed by calling their own
 * GetHashCode with the same comparer, so one comparer governs the whole nested structure apart
 * from strings, booleans and integer-cast fields, which are hashed without it. Tags with no case
 * here fall back to the tag number itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vim.Interpreter
{
    public partial class LineCommand : IEquatable<LineCommand>, IStructuralEquatable
    {
        /// <summary>
        /// Marked so debuggers treat the method as non-user code and step over it. This is the
        /// comparer-taking hash from IStructuralEquatable, so values that are equal under the
        /// type's structural equality should produce the same result here; a field added to a
        /// case's equality check needs a matching Combine step in that case below.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            // Mixes one value into the running hash: the old hash shifted left six bits plus the
            // old hash arithmetically shifted right two bits, plus the value, plus a fixed
            // constant. The shifts make the order of calls matter, so swapping two Combine lines
            // changes results. Example for Close with hasBang true: start 8, value 1, 8<<6 is 512,
            // 8>>2 is 2, 1+512+2 is 515, and -1640531527+515 gives -1640531012. Sums past the int
            // range wrap in C#'s default unchecked context.
            int Combine(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            // A null string contributes 0 instead of throwing. Non-null strings use
            // string.GetHashCode, which does not receive the comparer, so a comparer passed in has
            // no effect on string fields.
            int HashString(string text) => text == null ? 0 : text.GetHashCode();
            // Options go to the F# library's generic hash with the same comparer instead of having
            // a member called on them, since F# represents None as a null reference. Passing the
            // comparer through means the wrapped value is hashed under the same rules as the rest
            // of the command.
            int HashOption<T>(FSharpOption<T> option) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, option);

            // Seeding each case with its tag number keeps kinds with the same field layout apart:
            // ChangeDirectory and ChangeLocalDirectory both hash a single path, but Combine(5, v)
            // adds 321 before the constant while Combine(6, v) adds 385, so the same path gives
            // different results.
            switch (Tag)
            {
                // The two key notations are plain strings and go through HashString, while the
                // mode set is hashed with the comparer; booleans contribute 1 or 0.
                case 0:
                {
                    var command = (Abbreviate)this;
                    int hash = 0;
                    hash = Combine(hash, command.isLocal ? 1 : 0);
                    hash = Combine(hash, command.abbreviationModes.GetHashCode(comp));
                    hash = Combine(hash, command.allowRemap ? 1 : 0);
                    hash = Combine(hash, HashString(command.rightKeyNotation));
                    hash = Combine(hash, HashString(command.leftKeyNotation));
                    return hash;
                }
                case 1:
                {
                    var command = (AbbreviateClear)this;
                    // Seed 1 rather than 0 keeps this apart from Abbreviate, even though both
                    // begin by folding isLocal and the modes.
                    int hash = 1;
                    hash = Combine(hash, command.isLocal ? 1 : 0);
                    hash = Combine(hash, command.abbreviationModes.GetHashCode(comp));
                    return hash;
                }
                case 2:
                {
                    var command = (AddAutoCommand)this;
                    int hash = 2;
                    // The whole definition is hashed as one nested value; RemoveAutoCommands in
                    // case 70 hashes the same field and differs only by its seed.
                    hash = Combine(hash, command.autoCommandDefinition.GetHashCode(comp));
                    return hash;
                }
                case 3:
                {
                    var command = (Behave)this;
                    int hash = 3;
                    hash = Combine(hash, HashString(command.text));
                    return hash;
                }
                case 4:
                {
                    var command = (Call)this;
                    int hash = 4;
                    // Call, CSharpScript and CSharpScriptCreateEachTime each hash only their call
                    // info, so seeds 4, 11 and 12 are what set them apart.
                    hash = Combine(hash, command.callInfo.GetHashCode(comp));
                    return hash;
                }
                case 5:
                {
                    var command = (ChangeDirectory)this;
                    int hash = 5;
                    hash = Combine(hash, command.symbolicPath.GetHashCode(comp));
                    return hash;
                }
                case 6:
                {
                    var command = (ChangeLocalDirectory)this;
                    int hash = 6;
                    hash = Combine(hash, command.symbolicPath.GetHashCode(comp));
                    return hash;
                }
                case 7:
                {
                    var command = (ClearKeyMap)this;
                    int hash = 7;
                    hash = Combine(hash, command.keyMapArguments.GetHashCode(comp));
                    hash = Combine(hash, command.keyRemapModes.GetHashCode(comp));
                    return hash;
                }
                case 8:
                {
                    var command = (Close)this;
                    int hash = 8;
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 9:
                {
                    var command = (Compose)this;
                    int hash = 9;
                    // The second command is folded before the first, and because Combine depends
                    // on order, composing A then B generally hashes differently from B then A.
                    // Each child is hashed recursively with the same comparer, so the work grows
                    // with the depth of nested compositions.
                    hash = Combine(hash, command.second.GetHashCode(comp));
                    hash = Combine(hash, command.first.GetHashCode(comp));
                    return hash;
                }
                case 10:
                {
                    var command = (CopyTo)this;
                    int hash = 10;
                    hash = Combine(hash, HashOption(command.count));
                    // CopyTo and MoveTo in case 15 fold the same three fields in the same order,
                    // so only seeds 10 and 15 keep a copy and a move of the same lines apart.
                    hash = Combine(hash, command.destination.GetHashCode(comp));
                    hash = Combine(hash, command.source.GetHashCode(comp));
                    return hash;
                }
                case 11:
                {
                    var command = (CSharpScript)this;
                    int hash = 11;
                    hash = Combine(hash, command.callInfo.GetHashCode(comp));
                    return hash;
                }
                case 12:
                {
                    var command = (CSharpScriptCreateEachTime)this;
                    int hash = 12;
                    hash = Combine(hash, command.callInfo.GetHashCode(comp));
                    return hash;
                }
                case 13:
                {
                    var command = (DeleteMarks)this;
                    int hash = 13;
                    hash = Combine(hash, command.marks.GetHashCode(comp));
                    return hash;
                }
                case 15:
                {
                    var command = (MoveTo)this;
                    int hash = 15;
                    hash = Combine(hash, HashOption(command.count));
                    hash = Combine(hash, command.destination.GetHashCode(comp));
                    hash = Combine(hash, command.source.GetHashCode(comp));
                    return hash;
                }
                case 16:
                {
                    var command = (Delete)this;
                    int hash = 16;
                    // The optional register name comes before the range, the same order PutAfter
                    // and PutBefore use; those three differ only by seed.
                    hash = Combine(hash, HashOption(command.registerName));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 17:
                {
                    var command = (FunctionStart)this;
                    int hash = 17;
                    // The definition is optional, so a start with no definition is still hashed
                    // through HashOption rather than a member call on a null reference.
                    hash = Combine(hash, HashOption(command.functionDefinition));
                    return hash;
                }
                case 19:
                {
                    var command = (Function)this;
                    int hash = 19;
                    hash = Combine(hash, command.function.GetHashCode(comp));
                    return hash;
                }
                case 20:
                {
                    var command = (Digraphs)this;
                    int hash = 20;
                    hash = Combine(hash, command.digraphs.GetHashCode(comp));
                    return hash;
                }
                case 21:
                {
                    var command = (DisplayRegisters)this;
                    int hash = 21;
                    hash = Combine(hash, command.registerNames.GetHashCode(comp));
                    return hash;
                }
                case 22:
                {
                    var command = (DisplayMarks)this;
                    int hash = 22;
                    hash = Combine(hash, command.marks.GetHashCode(comp));
                    return hash;
                }
                case 23:
                {
                    var command = (DisplayAbbreviation)this;
                    int hash = 23;
                    // DisplayAbbreviation and DisplayKeyMap both fold an optional notation first
                    // and a mode set second; seeds 23 and 24 keep them apart.
                    hash = Combine(hash, HashOption(command.notation));
                    hash = Combine(hash, command.abbreviationModes.GetHashCode(comp));
                    return hash;
                }
                case 24:
                {
                    var command = (DisplayKeyMap)this;
                    int hash = 24;
                    hash = Combine(hash, HashOption(command.notation));
                    hash = Combine(hash, command.keyRemapModes.GetHashCode(comp));
                    return hash;
                }
                case 25:
                {
                    var command = (DisplayLet)this;
                    int hash = 25;
                    hash = Combine(hash, command.variableNames.GetHashCode(comp));
                    return hash;
                }
                case 26:
                {
                    var command = (DisplayLines)this;
                    int hash = 26;
                    // The flags value is cast to int, so its underlying number is mixed in
                    // directly without the comparer.
                    hash = Combine(hash, (int)command.lineCommandFlags);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 27:
                {
                    var command = (Echo)this;
                    int hash = 27;
                    // Echo and Execute in case 28 hash only their expression and are separated by
                    // seeds 27 and 28.
                    hash = Combine(hash, command.expression.GetHashCode(comp));
                    return hash;
                }
                case 28:
                {
                    var command = (Execute)this;
                    int hash = 28;
                    hash = Combine(hash, command.expression.GetHashCode(comp));
                    return hash;
                }
                case 29:
                {
                    var command = (Edit)this;
                    int hash = 29;
                    hash = Combine(hash, command.symbolicPath.GetHashCode(comp));
                    // The command options field is the only optional one in Edit and goes through
                    // HashOption; the path and file options are nested values hashed with the
                    // comparer.
                    hash = Combine(hash, HashOption(command.commandOptions));
                    hash = Combine(hash, command.fileOptions.GetHashCode(comp));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 31:
                {
                    var command = (Fold)this;
                    int hash = 31;
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 32:
                {
                    var command = (Global)this;
                    int hash = 32;
                    // The command run by Global is hashed recursively with the comparer first,
                    // then the matchPattern flag as 1 or 0, then the pattern text and finally the
                    // range.
                    hash = Combine(hash, command.lineCommand.GetHashCode(comp));
                    hash = Combine(hash, command.matchPattern ? 1 : 0);
                    hash = Combine(hash, HashString(command.pattern));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 33:
                {
                    var command = (Normal)this;
                    int hash = 33;
                    hash = Combine(hash, command.keyInputs.GetHashCode(comp));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 36:
                {
                    var command = (GoToNextTab)this;
                    int hash = 36;
                    hash = Combine(hash, HashOption(command.count));
                    return hash;
                }
                case 37:
                {
                    var command = (GoToPreviousTab)this;
                    int hash = 37;
                    hash = Combine(hash, HashOption(command.count));
                    return hash;
                }
                case 38:
                {
                    var command = (Help)this;
                    int hash = 38;
                    // Help and VimHelp hash only their subject, a null subject counting as 0, and
                    // are separated by seeds 38 and 39.
                    hash = Combine(hash, HashString(command.subject));
                    return hash;
                }
                case 39:
                {
                    var command = (VimHelp)this;
                    int hash = 39;
                    hash = Combine(hash, HashString(command.subject));
                    return hash;
                }
                case 41:
                {
                    var command = (HostCommand)this;
                    int hash = 41;
                    // The argument is folded before the command text, so exchanging the two
                    // strings generally changes the hash.
                    hash = Combine(hash, HashString(command.argument));
                    hash = Combine(hash, HashString(command.command));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 42:
                {
                    var command = (HorizontalSplit)this;
                    int hash = 42;
                    hash = Combine(hash, HashOption(command.commandOption));
                    // The file options fill the same position as in VerticalSplit below, and the
                    // two kinds differ only by seed.
                    hash = Combine(hash, command.fileOptions.GetHashCode(comp));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 43:
                {
                    var command = (If)this;
                    int hash = 43;
                    // The blocks are hashed as one nested value, so the contents of the If affect
                    // the result only through that call.
                    hash = Combine(hash, command.blocks.GetHashCode(comp));
                    return hash;
                }
                case 44:
                {
                    var command = (IfStart)this;
                    int hash = 44;
                    hash = Combine(hash, command.expression.GetHashCode(comp));
                    return hash;
                }
                case 47:
                {
                    var command = (ElseIf)this;
                    int hash = 47;
                    // ElseIf hashes the same single expression as IfStart; only seed 47 versus 44
                    // separates them.
                    hash = Combine(hash, command.expression.GetHashCode(comp));
                    return hash;
                }
                case 48:
                {
                    var command = (Join)this;
                    int hash = 48;
                    // joinKind is hashed through its own comparer-aware GetHashCode, like other
                    // nested values, rather than cast to int.
                    hash = Combine(hash, command.joinKind.GetHashCode(comp));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 49:
                {
                    var command = (JumpToLastLine)this;
                    int hash = 49;
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 50:
                {
                    var command = (Let)this;
                    int hash = 50;
                    hash = Combine(hash, command.expression.GetHashCode(comp));
                    // Let, LetEnvironment and LetRegister all fold the expression before the
                    // target; the target is a nested value here and for LetRegister, but a plain
                    // string for LetEnvironment.
                    hash = Combine(hash, command.variableName.GetHashCode(comp));
                    return hash;
                }
                case 51:
                {
                    var command = (LetEnvironment)this;
                    int hash = 51;
                    hash = Combine(hash, command.expression.GetHashCode(comp));
                    hash = Combine(hash, HashString(command.environmentVariableName));
                    return hash;
                }
                case 52:
                {
                    var command = (LetRegister)this;
                    int hash = 52;
                    hash = Combine(hash, command.expression.GetHashCode(comp));
                    hash = Combine(hash, command.registerName.GetHashCode(comp));
                    return hash;
                }
                case 53:
                {
                    var command = (Make)this;
                    int hash = 53;
                    hash = Combine(hash, HashString(command.text));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 54:
                {
                    var command = (MapKeys)this;
                    int hash = 54;
                    hash = Combine(hash, command.keyMapArguments.GetHashCode(comp));
                    hash = Combine(hash, command.allowRemap ? 1 : 0);
                    hash = Combine(hash, command.keyRemapModes.GetHashCode(comp));
                    // The right notation is folded before the left, so swapping the sides of a
                    // mapping generally changes the hash; allowRemap contributes 1 or 0 between
                    // the arguments and the modes.
                    hash = Combine(hash, HashString(command.rightKeyNotation));
                    hash = Combine(hash, HashString(command.leftKeyNotation));
                    return hash;
                }
                case 58:
                {
                    var command = (ParseError)this;
                    int hash = 58;
                    hash = Combine(hash, HashString(command.error));
                    return hash;
                }
                case 60:
                {
                    var command = (PutAfter)this;
                    int hash = 60;
                    hash = Combine(hash, HashOption(command.registerName));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 61:
                {
                    var command = (PutBefore)this;
                    int hash = 61;
                    hash = Combine(hash, HashOption(command.registerName));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 62:
                {
                    var command = (OpenListWindow)this;
                    int hash = 62;
                    // listKind is cast to int and is the only field folded in for OpenListWindow.
                    hash = Combine(hash, (int)command.listKind);
                    return hash;
                }
                case 63:
                {
                    var command = (NavigateToListItem)this;
                    int hash = 63;
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    hash = Combine(hash, HashOption(command.argument));
                    // The bang, optional argument, navigation kind and list kind are folded in
                    // that order, the two kinds as raw integers without the comparer.
                    hash = Combine(hash, (int)command.navigationKind);
                    hash = Combine(hash, (int)command.listKind);
                    return hash;
                }
                case 64:
                {
                    var command = (Quit)this;
                    int hash = 64;
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 65:
                {
                    var command = (QuitAll)this;
                    int hash = 65;
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 66:
                {
                    var command = (QuitWithWrite)this;
                    int hash = 66;
                    // QuitWithWrite and Write in case 92 fold the same four fields in the same
                    // order, with an optional file path; seeds 66 and 92 separate them.
                    hash = Combine(hash, HashOption(command.filePath));
                    hash = Combine(hash, command.fileOptions.GetHashCode(comp));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 67:
                {
                    var command = (ReadFile)this;
                    int hash = 67;
                    // Here the path is a plain string rather than an option, so it goes through
                    // HashString and a null path counts as 0.
                    hash = Combine(hash, HashString(command.filePath));
                    hash = Combine(hash, command.fileOptions.GetHashCode(comp));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 68:
                {
                    var command = (ReadCommand)this;
                    int hash = 68;
                    hash = Combine(hash, HashString(command.commandText));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 70:
                {
                    var command = (RemoveAutoCommands)this;
                    int hash = 70;
                    hash = Combine(hash, command.autoCommandDefinition.GetHashCode(comp));
                    return hash;
                }
                case 71:
                {
                    var command = (Retab)this;
                    int hash = 71;
                    // The optional tab stop goes through HashOption before the bang and the range.
                    hash = Combine(hash, HashOption(command.tabStop));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 72:
                {
                    var command = (Set)this;
                    int hash = 72;
                    hash = Combine(hash, command.setArguments.GetHashCode(comp));
                    return hash;
                }
                case 73:
                {
                    var command = (Search)this;
                    int hash = 73;
                    hash = Combine(hash, HashString(command.pattern));
                    // searchPath is hashed with the comparer between the pattern text and the
                    // range.
                    hash = Combine(hash, command.searchPath.GetHashCode(comp));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 75:
                {
                    var command = (ShellCommand)this;
                    int hash = 75;
                    hash = Combine(hash, HashString(command.commandText));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 76:
                {
                    var command = (ShiftLeft)this;
                    int hash = 76;
                    // count is a plain int mixed in unchanged. Example: ShiftLeft with count 2
                    // gives Combine(76, 2), where 76<<6 is 4864 and 76>>2 is 19, so 2+4864+19 is
                    // 4885 and the result is -1640531527+4885, which is -1640526642.
                    hash = Combine(hash, command.count);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 77:
                {
                    var command = (ShiftRight)this;
                    int hash = 77;
                    // ShiftRight folds the same fields as ShiftLeft and differs only by seed 77.
                    hash = Combine(hash, command.count);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 78:
                {
                    var command = (Sort)this;
                    int hash = 78;
                    hash = Combine(hash, HashOption(command.pattern));
                    // The optional pattern comes first, then sortFlags cast to int, then the bang
                    // and the range.
                    hash = Combine(hash, (int)command.sortFlags);
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 79:
                {
                    var command = (Source)this;
                    int hash = 79;
                    hash = Combine(hash, HashString(command.filePath));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 82:
                {
                    var command = (TabNew)this;
                    int hash = 82;
                    hash = Combine(hash, command.symbolicPath.GetHashCode(comp));
                    return hash;
                }
                case 84:
                {
                    var command = (VimGrep)this;
                    int hash = 84;
                    hash = Combine(hash, HashString(command.filePattern));
                    // Two strings surround the int-cast flags value, and the optional count is
                    // folded last; HashString turns a null file pattern or pattern into 0.
                    hash = Combine(hash, (int)command.flags);
                    hash = Combine(hash, HashString(command.pattern));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    hash = Combine(hash, HashOption(command.count));
                    return hash;
                }
                case 85:
                {
                    var command = (VerticalSplit)this;
                    int hash = 85;
                    hash = Combine(hash, HashOption(command.commandOption));
                    hash = Combine(hash, command.fileOptions.GetHashCode(comp));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 86:
                {
                    var command = (Substitute)this;
                    int hash = 86;
                    // substituteFlags is cast to int, and the replacement text is folded before
                    // the pattern.
                    hash = Combine(hash, (int)command.substituteFlags);
                    hash = Combine(hash, HashString(command.replace));
                    hash = Combine(hash, HashString(command.pattern));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 87:
                {
                    var command = (SubstituteRepeat)this;
                    int hash = 87;
                    // SubstituteRepeat keeps only the flags and the range, so its hash never
                    // depends on pattern or replacement text.
                    hash = Combine(hash, (int)command.substituteFlags);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 88:
                {
                    var command = (Unabbreviate)this;
                    int hash = 88;
                    hash = Combine(hash, command.isLocal ? 1 : 0);
                    hash = Combine(hash, command.abbreviationModes.GetHashCode(comp));
                    hash = Combine(hash, HashString(command.keyNotation));
                    return hash;
                }
                case 90:
                {
                    var command = (Unlet)this;
                    int hash = 90;
                    // The names are hashed as one nested value with the comparer, followed by the
                    // bang.
                    hash = Combine(hash, command.names.GetHashCode(comp));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 91:
                {
                    var command = (UnmapKeys)this;
                    int hash = 91;
                    hash = Combine(hash, command.keyMapArguments.GetHashCode(comp));
                    hash = Combine(hash, command.keyRemapModes.GetHashCode(comp));
                    hash = Combine(hash, HashString(command.keyNotation));
                    return hash;
                }
                case 92:
                {
                    var command = (Write)this;
                    int hash = 92;
                    hash = Combine(hash, HashOption(command.filePath));
                    hash = Combine(hash, command.fileOptions.GetHashCode(comp));
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                case 93:
                {
                    var command = (WriteAll)this;
                    int hash = 93;
                    // WriteAll has no path or range; quit and hasBang each add 1 or 0, in that
                    // order.
                    hash = Combine(hash, command.quit ? 1 : 0);
                    hash = Combine(hash, command.hasBang ? 1 : 0);
                    return hash;
                }
                case 94:
                {
                    var command = (Yank)this;
                    int hash = 94;
                    hash = Combine(hash, HashOption(command.count));
                    // Both count and register names are optional and go through HashOption before
                    // the range.
                    hash = Combine(hash, HashOption(command.registerNames));
                    hash = Combine(hash, command.lineRangeSpecifier.GetHashCode(comp));
                    return hash;
                }
                // Any tag without a case above, such as 14, 18 or 30, returns the tag number
                // itself: no fields are read and the comparer is unused, so every instance with
                // such a tag gets the same hash.
                default:
                    return _tag;
            }
        }
    }
}
