/*
 * Registers itself as Managers.SVM on wake; its close handler calls the Win32 ShowWindow function
 * to minimize the calling thread's active window instead of quitting.
 */
using System.Runtime.InteropServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DPUISideViewManager : MonoBehaviour
{
	private const int SWMinimize = 6;

	[DllImport("user32", EntryPoint = "ShowWindow")]
	private static extern bool ShowWindow(System.IntPtr hwnd, int nCmdShow);

	[DllImport("user32", EntryPoint = "GetActiveWindow")]
	private static extern System.IntPtr GetActiveWindow();

	public GameObject loginButton;
	public GameObject closeVST_UI_Button;
	public GameObject vSTText;
	public GameObject goPremiumButton;
	public TextMeshPro premiumStatusText;

	private void Awake()
	{
		Managers.SVM = this;
	}

	public void OnCloseClick()
	{
		// Works only where user32 exists, that is, on Windows.
		ShowWindow(GetActiveWindow(), SWMinimize);
	}
}
