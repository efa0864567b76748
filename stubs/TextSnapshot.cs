// Stand-in for the host editor's ITextSnapshot. No package here implements it and Vim.Core calls
// none of its members, so this plain proxy only gives distinct snapshot objects; every call throws.
using System;
using System.Reflection;
using Microsoft.VisualStudio.Text;

namespace Vim.Stubs
{
    /// <summary>
    /// A snapshot that compares by identity and supports no member.
    /// </summary>
    public class TextSnapshot : DispatchProxy
    {
        public static ITextSnapshot Create()
        {
            return DispatchProxy.Create<ITextSnapshot, TextSnapshot>();
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            throw new NotSupportedException(targetMethod.Name);
        }
    }
}
