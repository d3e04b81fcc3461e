namespace System.Diagnostics.CodeAnalysis
{
    // .NET Framework 4.8 has no public MemberNotNullAttribute; AudioTracksView's nullable annotations use this one.
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    internal sealed class MemberNotNullAttribute : Attribute
    {
        public MemberNotNullAttribute(params string[] members)
        {
            Members = members;
        }

        public string[] Members { get; }
    }
}
