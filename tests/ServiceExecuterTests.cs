/*
 * Tests the Windows service host SnooperProService and its installer MyServiceInstaller by
 * reaching their non-public members through reflection. A configdir.txt file next to the test
 * assembly switches the code into multi-channel mode. Dispose deletes that file after each test,
 * so every test starts in single-channel mode unless it writes the file itself.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using ServiceExecuter;
using Xunit;

public class ServiceExecuterTests : IDisposable
{
    /// <summary>
    /// Includes both instance and static non-public members, so one flag set finds protected
    /// methods such as OnStart and the static field p.
    /// </summary>
    const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static readonly string ConfigDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configdir.txt");

    public void Dispose()
    {
        // File.Delete does not throw when the file is absent, so tests that never wrote it clean
        // up without error.
        File.Delete(ConfigDir);
    }

    /// <summary>
    /// GetMethod returns null for an unknown name, which fails here with a NullReferenceException.
    /// An exception thrown inside the target reaches the test wrapped in TargetInvocationException.
    /// </summary>
    static void Call(object target, string method, params object[] args)
    {
        target.GetType().GetMethod(method, Hidden).Invoke(target, args);
    }

    [Fact]
    public void MultiChannelModeComesFromConfigdir()
    {
        // The mode is read from the file on each access, so writing the file flips it without
        // restarting anything. "Multi Channel" here and "multi channel" elsewhere both count,
        // while "single" does not.
        Assert.False(SnooperProService.IsMultiChannel);
        File.WriteAllText(ConfigDir, "Multi Channel");
        Assert.True(SnooperProService.IsMultiChannel);
        File.WriteAllText(ConfigDir, "single");
        Assert.False(SnooperProService.IsMultiChannel);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void StartsTheRecorderAndClosesItThroughThePipe(bool multiChannel)
    {
        if (multiChannel)
            File.WriteAllText(ConfigDir, "multi channel");
        // The service's own arguments are passed on to the recorder after "--service", so "-id=3"
        // becomes "--service -id=3".
        var service = new SnooperProService(new[] { "-id=3" });
        Call(service, "OnStart", new object[] { new string[0] });
        // p is static, so GetValue takes null as its target.
        var recorder = (Process)typeof(SnooperProService).GetField("p", Hidden).GetValue(null);
        Assert.EndsWith("snpr.exe", recorder.StartInfo.FileName);
        Assert.Equal("--service -id=3", recorder.StartInfo.Arguments);

        Call(service, "OnStop");
        // WaitForExit returns false if the recorder is still running after one second.
        Assert.True(recorder.WaitForExit(1000));
        // 0: the recorder read "close" on the pipe it serves; it is killed otherwise
        Assert.Equal(0, recorder.ExitCode);
    }

    [Fact]
    public void InstallerNamesTheServiceByMode()
    {
        var installer = new MyServiceInstaller();
        // Mono's InstallContext keeps the '/' of "/id=3" in the key; both read "id=3" alike
        installer.Context = new InstallContext(null, new[] { "id=3", "username=rec", "password=secret" });
        var serviceInstaller = (ServiceInstaller)typeof(MyServiceInstaller).GetField("serviceInstaller", Hidden).GetValue(installer);
        var processInstaller = (ServiceProcessInstaller)typeof(MyServiceInstaller).GetField("processInstaller", Hidden).GetValue(installer);

        // With no configdir file, the service keeps its single default name and takes the account
        // from the context's username and password.
        Call(installer, "OnBeforeInstall", new Hashtable());
        Assert.Equal("SnooperProService", serviceInstaller.ServiceName);
        Assert.Equal("rec", processInstaller.Username);
        Assert.Equal("secret", processInstaller.Password);

        File.WriteAllText(ConfigDir, "multi channel");
        Call(installer, "OnBeforeInstall", new Hashtable());
        // In multi-channel mode the id from the context is appended, so "id=3" gives
        // "SnooperPro.3" for both names.
        Assert.Equal("SnooperPro.3", serviceInstaller.ServiceName);
        Assert.Equal("SnooperPro.3", serviceInstaller.DisplayName);
        File.Delete(ConfigDir);
        // The file is deleted first, so uninstall falls back to the default name.
        Call(installer, "OnBeforeUninstall", new Hashtable());
        Assert.Equal("SnooperProService", serviceInstaller.ServiceName);

        // the service's key can't be written here: the install fails instead of reporting success
        Assert.ThrowsAny<Exception>(() => installer.Install(new Hashtable()));
    }
}
