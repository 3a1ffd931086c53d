namespace Zenterix.PropModule.Control { internal static class _Placeholder { } }
