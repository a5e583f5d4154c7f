/* Stand-in for the Win32 User32.dll functions MainLayoutEdu calls (LockWindowUpdate, ShowWindowAsync,
   SetForegroundWindow): plain no-ops that answer success, so the DllImports resolve under Mono. */

int LockWindowUpdate(void *hWndLock)
{
	(void)hWndLock;
	return 1;
}

int ShowWindowAsync(void *hWnd, int swCommand)
{
	(void)hWnd;
	(void)swCommand;
	return 1;
}

unsigned int SetForegroundWindow(void *hWnd)
{
	(void)hWnd;
	return 1;
}
