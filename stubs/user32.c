/* Stand-in for Windows' user32.dll under Mono, built as libuser32.dll.so: ReleaseCapture and
   SendMessage, which start Windows' native drag of the gauge, do nothing here. */
int ReleaseCapture(void)
{
	return 0;
}

int SendMessage(void *window, int message, int wParam, int lParam)
{
	return 0;
}
