namespace Zenterix.PropModule.LocalUI.Common { internal static class _Placeholder { } }
