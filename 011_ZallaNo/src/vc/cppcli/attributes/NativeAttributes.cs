/*
 * Declares same-named attributes in sibling namespaces h, w and p, each allowed only on assemblies
 * and repeatable there.
 */
using System;

namespace vc.cppcli.attributes
{
    namespace h
    {
        [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
        internal class CppInlineNamespaceAttribute : Attribute
        {
            /// <summary>
            /// The argument is kept in no field, so it can be read only from attribute metadata
            /// such as CustomAttributeData, not from an instance.
            /// </summary>
            public CppInlineNamespaceAttribute(string ns)
            { }
        }
    }

    namespace w
    {
        [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
        internal class CppInlineNamespaceAttribute : Attribute
        {
            public CppInlineNamespaceAttribute(string ns)
            { }
        }
    }

    namespace p
    {
        [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
        internal class CppInlineNamespaceAttribute : Attribute
        {
            public CppInlineNamespaceAttribute(string ns)
            { }
        }
    }
}
