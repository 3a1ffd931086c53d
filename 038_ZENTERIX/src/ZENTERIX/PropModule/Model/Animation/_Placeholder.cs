namespace Zenterix.PropModule.Model.Animation { internal static class _Placeholder { } }
