/*
 * Builds four ex commands, two of them substitutes with identical fields, and prints each one's
 * hash, two equality results and how many distinct keys a HashSet keeps. It then builds change
 * data over a snapshot, prints its text, and compares it with copies on the same snapshot and on a
 * new one.
 */
using System;
using System.Collections.Generic;
using Vim.Interpreter;
using Vim.Modes.Insert;
using Vim.Stubs;

namespace Vim.Example
{
    /// <summary>
    /// Builds a few line commands and change data, and prints their hashes and equality.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var all = new LineRangeSpecifier("%");
            var close = new LineCommand.Close(true);
            var substitute = new LineCommand.Substitute(all, "a", "b", SubstituteFlags.ReplaceAll);
            var sameSubstitute = new LineCommand.Substitute(all, "a", "b", SubstituteFlags.ReplaceAll);
            var global = new LineCommand.Global(all, "x", true, new LineCommand.Delete(new LineRangeSpecifier(""), null));
            var commands = new (string Text, LineCommand Command)[]
            {
                (":close!", close), (":%s/a/b/g", substitute), (":%s/a/b/g", sameSubstitute), (":g/x/d", global)
            };
            foreach (var (text, command) in commands)
            {
                Console.WriteLine($"{text} hashes to {command.GetHashCode()}");
            }
            Console.WriteLine($"the two substitutes are equal: {substitute.Equals(sameSubstitute)}");
            Console.WriteLine($"the substitute equals the close: {substitute.Equals(close)}");
            // substitute and sameSubstitute are equal and hash alike, so the set keeps 3 of the 4:
            // the close, one substitute and the global.
            Console.WriteLine($"distinct commands in a HashSet of all four: {new HashSet<LineCommand> { close, substitute, sameSubstitute, global }.Count}");

            var snapshot = TextSnapshot.Create();
            var data = new EffectiveChangeData(snapshot, 1, 5, 0, 2);
            Console.WriteLine(data);
            Console.WriteLine($"equals the same numbers on the same snapshot: {data.Equals(new EffectiveChangeData(snapshot, 1, 5, 0, 2))}");
            // Each TextSnapshot.Create returns a new proxy object that compares by identity, so
            // only the snapshot differs here and False is printed.
            Console.WriteLine($"equals the same numbers on another snapshot: {data.Equals(new EffectiveChangeData(TextSnapshot.Create(), 1, 5, 0, 2))}");
        }
    }
}
