namespace SignalManagement.Annotations
{
    using System;

    /// <summary>
    /// Indicates that value of marked element could be <c>null</c> sometimes, so checking for <c>null</c> is required before its usage
    /// </summary>
    /// <example><code>
    /// [CanBeNull] public object Test() { return null; }
    /// public void UseTest() {
    ///   var p = Test();
    ///   var s = p.ToString(); // Warning: Possible 'System.NullReferenceException'
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = false, Inherited = true)]
    public sealed class CanBeNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that value of marked element never could be <c>null</c>
    /// </summary>
    /// <example><code>
    /// [NotNull] public object Foo() {
    ///   return null; // Warning: Possible 'null' assignment
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = false, Inherited = true)]
    public sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the marked type (or its derivatives) cannot apply <c>==</c> and <c>!=</c> operators
    /// </summary>
    /// <example><code>
    /// [CannotApplyEqualityOperator]
    /// class NoEquality { }
    ///
    /// class UsesNoEquality {
    ///   public void Test() {
    ///     var ca1 = new NoEquality();
    ///     var ca2 = new NoEquality();
    ///     if (ca1 != null) { // OK
    ///       bool condition = ca1 == ca2; // Warning
    ///     }
    ///   }
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute { }

    /// <summary>
    /// When applied to target attribute, specifies a requirement for any type marked
    /// with the target attribute to implement or inherit specific type or types
    /// </summary>
    /// <example><code>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
    /// public class ComponentAttribute : Attribute { }
    /// 
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent { }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// Each instance holds exactly one type. Several requirements are expressed by repeating
        /// the attribute, which AllowMultiple permits.
        /// </summary>
        public BaseTypeRequiredAttribute(Type baseType)
        {
            BaseTypes = new[] { baseType };
        }

        /// <summary>
        /// Specifies which types are required
        /// </summary>
        public Type[] BaseTypes { get; private set; }
    }

    /// <summary>
    /// Indicates that value of <c>IEnumerable&lt;T&gt;</c>-derived type is enumerated inside the method
    /// </summary>
    /// <example><code>
    /// public IEnumerable&lt;string&gt; ReadLines() {
    ///   return ReadLinesImpl().ToList();
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute { }

    /// <summary>
    /// Indicates that method does not make any observable state changes.
    /// The same as <code>System.Diagnostics.Contracts.PureAttribute</code>,
    /// so this custom annotation is superseded by the .NET one.
    /// </summary>
    /// <example><code>
    /// [Pure] public int Multiply(int first, int second) {
    ///   return first*second;
    /// }
    /// public void Test() {
    ///   Multiply(42, 42); // Waring: Nothing happens as a result of 'Multiply'
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : Attribute { }

    /// <summary>
    /// Indicates that a parameter is a path to a folder or a file within a web project. Path can be relative or absolute,
    /// starting from web root (~).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
        /// <summary>
        /// Leaves BasePath null, so the path is not tied to any base folder.
        /// </summary>
        public PathReferenceAttribute() { }

        /// <summary>
        /// The base path is itself marked as a path reference.
        /// </summary>
        [UsedImplicitly]
        public PathReferenceAttribute([PathReference] string basePath)
        {
            BasePath = basePath;
        }

        /// <summary>
        /// Gets the value of the base.
        /// </summary>
        [UsedImplicitly]
        public string BasePath { get; private set; }
    }

    /// <summary>
    /// Marks an MVC action name. Like the other Asp markers, it holds metadata only and has no
    /// logic.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcActionAttribute : Attribute
    {
        [UsedImplicitly]
        public string AnonymousProperty { get; private set; }

        /// <summary>
        /// AnonymousProperty stays null with this constructor.
        /// </summary>
        public AspMvcActionAttribute () { }

        public AspMvcActionAttribute (string anonymousProperty) { AnonymousProperty = anonymousProperty; }
    }

    /// <summary>
    /// Derives from PathReferenceAttribute, so an area parameter counts as a path. Its constructors
    /// never pass a base path, so BasePath stays null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcAreaAttribute : PathReferenceAttribute
    {
        [UsedImplicitly]
        public string AnonymousProperty { get; private set; }

        /// <summary>
        /// Unlike the action and controller markers, this parameterless constructor is itself
        /// marked.
        /// </summary>
        [UsedImplicitly]
        public AspMvcAreaAttribute() { }

        public AspMvcAreaAttribute(string anonymousProperty) { AnonymousProperty = anonymousProperty; }
    }

    /// <summary>
    /// Same shape as the action marker: an optional AnonymousProperty, null by default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcControllerAttribute : Attribute
    {
        [UsedImplicitly]
        public string AnonymousProperty { get; private set; }

        public AspMvcControllerAttribute () { }

        public AspMvcControllerAttribute (string anonymousProperty) { AnonymousProperty = anonymousProperty; }
    }

    /// <summary>
    /// Member-less marker, restricted to parameters by AttributeUsage.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute { }

    /// <summary>
    /// Member-less marker, restricted to parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute { }

    /// <summary>
    /// A path reference with only the parameterless constructor, so BasePath is always null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute { }

    /// <summary>
    /// The only Asp marker that may be placed on classes. It takes no arguments.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class AspMvcSupressViewErrorAttribute : Attribute { }

    /// <summary>
    /// Member-less marker for parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute { }

    /// <summary>
    /// Member-less marker for parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute { }

    /// <summary>
    /// Like the partial-view marker: a path reference whose BasePath is always null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute { }

    /// <summary>
    /// May be placed on properties as well as parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : Attribute { }

    /// <summary>
    /// Inherited is true, so overriding methods keep the mark.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
    public sealed class RazorSectionAttribute : Attribute { }
}
