namespace Win32 { internal static class _Placeholder { } }
