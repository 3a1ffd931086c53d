namespace Zenterix.PropModule.Helper { internal static class _Placeholder { } }
