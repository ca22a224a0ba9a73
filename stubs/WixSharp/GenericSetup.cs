// Замена библиотеки WixSharp (NuGet здесь её не отдаёт): только то, что вызывают src/VmInstall.cs и src/VmUninstallSlide.cs.
// Работу делает Windows Installer (msi.dll), который есть в каждой Windows.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;


namespace WixSharp.UI {
  /// <summary>
  ///   Установка, восстановление и удаление пакета MSI без собственного интерфейса Windows Installer
  /// </summary>
  public class GenericSetup {
    private const uint OpenPackageIgnoreMachineState = 1;
    private const int InstallStateDefault = 5;
    private const int InstallUiLevelNone = 2;
    private const uint InstallMessageTypeMask = 0xFF000000;
    private const uint InstallMessageActionStart = 0x08000000;
    private const uint InstallLogModeActionStart = 1 << (int)(InstallMessageActionStart >> 24);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private delegate int InstallUiHandler(IntPtr context, uint messageType, string message);

    private readonly string _msiFile;
    private readonly string _productCode;
    private InstallUiHandler _uiHandler;

    /// <param name="msiFile">Путь к пакету MSI</param>
    /// <param name="enableLoging">Журнал установки не ведётся: вызывающие всегда передают false</param>
    public GenericSetup(string msiFile, bool enableLoging) {
      _msiFile = msiFile;
      uint package;
      MsiOpenPackageEx(msiFile, OpenPackageIgnoreMachineState, out package);
      var productCode = new StringBuilder(39);
      uint size = (uint)productCode.Capacity;
      MsiGetProductProperty(package, "ProductCode", productCode, ref size);
      MsiCloseHandle(package);
      _productCode = productCode.ToString();
    }

    /// <summary>
    ///   false, если продукт пакета уже установлен
    /// </summary>
    public bool CanInstall {
      get { return MsiQueryProductState(_productCode) != InstallStateDefault; }
    }

    /// <summary>
    ///   Описание текущего действия Windows Installer
    /// </summary>
    public string CurrentActionName { get; private set; } = string.Empty;

    public event EventHandler ProgressChanged;
    public event Action SetupComplete;

    public void StartInstall(string arguments) {
      Start(_msiFile, arguments);
    }

    public void StartRepair(string arguments) {
      Start(_msiFile, "REINSTALL=ALL REINSTALLMODE=vomus " + arguments);
    }

    public void ExecuteUninstall(string msiFile, string arguments) {
      Start(msiFile, "REMOVE=ALL " + arguments);
    }

    private void Start(string msiFile, string commandLine) {
      _uiHandler = OnInstallMessage;
      Task.Run(() => {
        MsiSetInternalUI(InstallUiLevelNone, IntPtr.Zero);
        MsiSetExternalUI(_uiHandler, InstallLogModeActionStart, IntPtr.Zero);
        MsiInstallProduct(msiFile, commandLine);
        SetupComplete?.Invoke();
      });
    }

    /// <summary>
    ///   Сообщение о начале действия: "Action hh:mm:ss: Имя. Описание"
    /// </summary>
    private int OnInstallMessage(IntPtr context, uint messageType, string message) {
      // Only action-start messages raise ProgressChanged here. The stub keeps no progress position
      // as WixSharp does.
      if ((messageType & InstallMessageTypeMask) == InstallMessageActionStart && message != null) {
        int description = message.IndexOf(". ", message.IndexOf(": ") + 2);
        CurrentActionName = description < 0 ? message : message.Substring(description + 2);
        ProgressChanged?.Invoke(this, EventArgs.Empty);
      }
      return 0;
    }

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiOpenPackageEx(string packagePath, uint options, out uint package);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiGetProductProperty(uint package, string property, StringBuilder value, ref uint size);

    [DllImport("msi.dll")]
    private static extern uint MsiCloseHandle(uint handle);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern int MsiQueryProductState(string productCode);

    [DllImport("msi.dll")]
    private static extern int MsiSetInternalUI(int uiLevel, IntPtr window);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern InstallUiHandler MsiSetExternalUI(InstallUiHandler handler, uint messageFilter, IntPtr context);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiInstallProduct(string packagePath, string commandLine);
  }
}
