using DMS.Interface;

using System;

namespace SpliceControlMgr.ViewModels
{
    public class CmdHelper
    {
        private static string CmdPath = @"C:\Windows\System32\cmd.exe";
        /// <summary>
        /// 执行Windows 控制台命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="output"></param>
        public static void RunCmd(string cmd, out string output)
        {
            // Trailing ampersands are trimmed so that "&exit" always joins cleanly, e.g. "dir &"
            // becomes "dir&exit"; cmd then quits whether or not the command succeeded.
            cmd = cmd.Trim().TrimEnd('&') + "&exit";//说明：不管命令是否成功均执行exit命令，否则当调用ReadToEnd()方法是，会处于假死状态
            using (System.Diagnostics.Process p = new System.Diagnostics.Process())
            {
                p.StartInfo.FileName = CmdPath;
                p.StartInfo.UseShellExecute = false;        //是否使用操作系统shell启动
                p.StartInfo.RedirectStandardInput = true;   //接受来自调用程序的输入信息
                p.StartInfo.RedirectStandardOutput = true;  //由调用程序获取输出信息
                p.StartInfo.RedirectStandardError = true;   //重定向标准错误输出
                p.StartInfo.CreateNoWindow = true;          //不显示程序窗口
                p.Start();
                p.BeginErrorReadLine();

                p.StandardInput.WriteLine(cmd);
                // Standard error is redirected, drained and discarded, so only standard output is
                // returned; ReadToEnd blocks until cmd exits.
                p.StandardInput.AutoFlush = true;

                output = p.StandardOutput.ReadToEnd();//获取cmd 窗口的输出信息
                p.WaitForExit();//等待程序执行完退出进程
                p.Close();
            }
        }
    }
}
