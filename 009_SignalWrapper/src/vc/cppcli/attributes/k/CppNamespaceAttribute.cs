namespace vc.cppcli.attributes.k
{
    /// <summary>
    ///     Defines the namespace the types with the attribute are defined in.
    ///         Note: this does not cause a namespace declaration to be generated.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : System.Attribute
    {
        /// <summary>
        ///     Creates a new CppInlineNamespaceAttribute.
        /// </summary>
        /// <param name="ns">the name of the namespace</param>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}

namespace vc.cppcli.attributes.d
{
    /// <summary>
    ///     Defines the namespace the types with the attribute are defined in.
    ///         Note: this does not cause a namespace declaration to be generated.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : System.Attribute
    {
        /// <summary>
        ///     Creates a new CppInlineNamespaceAttribute.
        /// </summary>
        /// <param name="ns">the name of the namespace</param>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}

namespace vc.cppcli.attributes.f
{
    /// <summary>
    ///     Defines the namespace the types with the attribute are defined in.
    ///         Note: this does not cause a namespace declaration to be generated.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : System.Attribute
    {
        /// <summary>
        ///     Creates a new CppInlineNamespaceAttribute.
        /// </summary>
        /// <param name="ns">the name of the namespace</param>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}

namespace vc.cppcli.attributes.j
{
    /// <summary>
    ///     Defines the namespace the types with the attribute are defined in.
    ///         Note: this does not cause a namespace declaration to be generated.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : System.Attribute
    {
        /// <summary>
        ///     Creates a new CppInlineNamespaceAttribute.
        /// </summary>
        /// <param name="ns">the name of the namespace</param>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}

namespace vc.cppcli.attributes.i
{
    /// <summary>
    ///     Defines the namespace the types with the attribute are defined in.
    ///         Note: this does not cause a namespace declaration to be generated.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : System.Attribute
    {
        /// <summary>
        ///     Creates a new CppInlineNamespaceAttribute.
        /// </summary>
        /// <param name="ns">the name of the namespace</param>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}

namespace vc.cppcli.attributes.h
{
    /// <summary>
    ///     Defines the namespace the types with the attribute are defined in.
    ///         Note: this does not cause a namespace declaration to be generated.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : System.Attribute
    {
        /// <summary>
        ///     Creates a new CppInlineNamespaceAttribute.
        /// </summary>
        /// <param name="ns">the name of the namespace</param>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}

namespace vc.cppcli.attributes.e
{
    /// <summary>
    ///     Defines the namespace the types with the attribute are defined in.
    ///         Note: this does not cause a namespace declaration to be generated.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : System.Attribute
    {
        /// <summary>
        ///     Creates a new CppInlineNamespaceAttribute.
        /// </summary>
        /// <param name="ns">the name of the namespace</param>
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}
