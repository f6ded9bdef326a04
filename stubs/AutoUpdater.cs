// Stand-in for AutoUpdater.NET (namespace AutoUpdaterDotNET). The real library is not served
// by NuGet here, so this file provides only the members that Forms/MenuPrincipal.cs uses,
// written from those calls. Start(url) does the real work on a background thread: it reads the
// update XML (<item><version>1.2.3.4</version><url>https://...</url></item>), compares the
// version with the running program's, and if it is newer downloads the file to DownloadPath,
// starts it and closes the program.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    /// <summary>How an update is offered: Normal asks first, Forced installs without asking.</summary>
    public enum Mode
    {
        Normal,
        Forced
    }

    public static class AutoUpdater
    {
        /// <summary>Show "no update" and failures in a MessageBox.</summary>
        public static bool ReportErrors { get; set; }

        /// <summary>Start the downloaded file with the "runas" verb.</summary>
        public static bool RunUpdateAsAdmin { get; set; } = true;

        /// <summary>Install without asking.</summary>
        public static bool Mandatory { get; set; }

        public static Mode UpdateMode { get; set; } = Mode.Normal;

        /// <summary>Folder the update file is saved to (the temp folder when empty).</summary>
        public static string DownloadPath { get; set; }

        /// <summary>
        /// The outcome of the last check, as it would be shown to the user (null while a check
        /// runs). Set whether or not a MessageBox is shown.
        /// </summary>
        public static string LastResult { get; private set; }

        /// <summary>Checks the feed at <paramref name="url"/> in the background.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start(string url)
        {
            // The program is the assembly that calls Start (under a test runner the entry assembly is the runner).
            Assembly programa = Assembly.GetCallingAssembly();
            Version atual = programa.GetName().Version;
            LastResult = null;
            Thread t = new Thread(() => Verificar(url, atual));
            t.IsBackground = true;
            t.Start();
        }

        private static void Verificar(string url, Version atual)
        {
            try
            {
                string versaoTexto;
                string arquivoUrl;
                using (WebClient web = new WebClient())
                {
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(web.DownloadString(url));
                    versaoTexto = xml.SelectSingleNode("/item/version")?.InnerText?.Trim();
                    arquivoUrl = xml.SelectSingleNode("/item/url")?.InnerText?.Trim();
                }
                if (string.IsNullOrEmpty(versaoTexto))
                {
                    throw new InvalidDataException("O arquivo de atualização não informa a versão.");
                }
                Version nova = new Version(versaoTexto);

                if (nova <= atual)
                {
                    LastResult = "Não há atualização disponível. Versão atual: " + atual + ".";
                    if (ReportErrors)
                    {
                        MessageBox.Show(LastResult, "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }

                if (string.IsNullOrEmpty(arquivoUrl))
                {
                    throw new InvalidDataException("O arquivo de atualização não informa o endereço do instalador.");
                }
                if (!Mandatory && UpdateMode != Mode.Forced)
                {
                    DialogResult resposta = MessageBox.Show(
                        "Há uma nova versão disponível: " + nova + " (versão atual: " + atual + ").\nDeseja atualizar agora?",
                        "Atualização", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resposta != DialogResult.Yes)
                    {
                        LastResult = "Atualização " + nova + " adiada pelo usuário.";
                        return;
                    }
                }

                string pasta = string.IsNullOrEmpty(DownloadPath) ? Path.GetTempPath() : DownloadPath;
                Directory.CreateDirectory(pasta);
                string nome = Path.GetFileName(new Uri(arquivoUrl).LocalPath);
                if (string.IsNullOrEmpty(nome))
                {
                    nome = "atualizacao.exe";
                }
                string destino = Path.Combine(pasta, nome);
                using (WebClient web = new WebClient())
                {
                    web.DownloadFile(arquivoUrl, destino);
                }

                ProcessStartInfo info = new ProcessStartInfo(destino);
                info.UseShellExecute = true;
                info.WorkingDirectory = pasta;
                if (RunUpdateAsAdmin)
                {
                    info.Verb = "runas";
                }
                Process.Start(info);

                LastResult = "Atualização " + nova + " baixada em " + destino + " e iniciada.";
                Sair();
            }
            catch (Exception ex)
            {
                LastResult = "Erro ao verificar a atualização: " + ex.Message;
                if (ReportErrors)
                {
                    MessageBox.Show(LastResult, "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>Closes the program, on the UI thread when a window is open.</summary>
        private static void Sair()
        {
            Form principal = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (principal != null && principal.IsHandleCreated)
            {
                principal.BeginInvoke(new MethodInvoker(Application.Exit));
            }
            else
            {
                Application.Exit();
            }
        }
    }
}
