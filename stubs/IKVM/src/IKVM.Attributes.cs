// Stand-in for IKVM.Runtime's IKVM.Attributes: the metadata attributes that IKVM puts on compiled Java code.
// They carry the Java metadata only; nothing reads them here.
using System;

namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers : ushort
    {
        Public = 0x0001,
        Private = 0x0002,
        Protected = 0x0004,
        Static = 0x0008,
        Final = 0x0010,
        Super = 0x0020,
        Synthetic = 0x1000,
        Enum = 0x4000
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ModifiersAttribute : Attribute
    {
        public ModifiersAttribute(Modifiers modifiers) { Modifiers = modifiers; }
        public Modifiers Modifiers { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(byte[] table) { }
        public LineNumberTableAttribute(ushort lineNumber) { }
        public LineNumberTableAttribute(int lineNumber) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ThrowsAttribute : Attribute
    {
        public ThrowsAttribute(string[] classes) { Classes = classes; }
        public string[] Classes { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SourceFileAttribute : Attribute
    {
        public SourceFileAttribute(string file) { SourceFile = file; }
        public string SourceFile { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SignatureAttribute : Attribute
    {
        public SignatureAttribute(string signature) { Signature = signature; }
        public string Signature { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class InnerClassAttribute : Attribute
    {
        public InnerClassAttribute(string innerClassName, Modifiers modifiers) { InnerClassName = innerClassName; Modifiers = modifiers; }
        public string InnerClassName { get; }
        public Modifiers Modifiers { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideFromJavaAttribute : Attribute
    {
    }
}
