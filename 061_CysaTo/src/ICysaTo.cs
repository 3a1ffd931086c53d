public partial class ICysaTo : System.IDisposable
{
	public EventDumpEvent mEvent;
	public static ICysaTo mIns;
	public unsafe HINSTANCE__* mModule;
	public unsafe _RTL_CRITICAL_SECTION* lpSection;

	private unsafe ICysaTo()
	{
		// Allocates 24 bytes of native memory, keeps the pointer in lpSection, then initializes it
		// as a Win32 critical section.
		void* section = Module1.@new(24u);
		lpSection = (_RTL_CRITICAL_SECTION*)section;
		Module1.InitializeCriticalSection((_RTL_CRITICAL_SECTION*)section);
	}

	private void gk()
	{
		unInit();
	}

	protected virtual void Dispose(bool disposing)
	{
		// unInit runs only on explicit disposal; a call with false releases nothing here.
		if (disposing)
		{
			unInit();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
}
