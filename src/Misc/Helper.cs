/*
 * Turns the command line into a CtgEditorConfig, builds the view model CtgWindow binds to, and
 * writes the user's choices back to disk when that view model requests close. HandleArguments runs
 * first at startup, and GetApplicationIcon and one of the two Generate methods run while the
 * window is built. The private helpers run only from the RequestClose handlers. Every file or
 * resource failure is logged locally and reported to the event hub without waiting. The method
 * then returns null or false, or carries on, instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CtgGUI.Ctg;
using NetDataLib;
using SapsCommonResources;
using Zalrevel.ScenarioFileLib;
using System.Text;
using CtgEditor.Constants;
using System.Reflection;
using Lleap.EventHub.Handler.Interfaces;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace CtgEditor.Misc
{
    internal static class Helper
    {
        /// <summary>
        /// Reads the whole embedded preset XML as one string. Any failure is caught and yields
        /// null, including a missing resource whose null stream makes StreamReader throw, so
        /// ServerPatterns may be null.
        /// </summary>
        internal static string GetServerPatterns()
        {
            var resourceName = CommonConstants.CTG_MANIFEST_RESOURCE_STREAM_NAME;
            try
            {
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, $"Error happened during a load attempt on {resourceName}");

                LleapEventHubHandlerService.Instance()
                    .SendGenericLogEventAsync(
                        Zalrevel.Events.Models.Enums.LogLevel.Error,
                        exception.Message,
                        exception)
                    .ConfigureAwait(false);
            }

            return null;
        }

        /// <summary>
        /// Chooses the Simdesigner icon when the app was started with extra arguments, otherwise
        /// the default one, resolved under the executable's folder.
        /// </summary>
        internal static ImageSource GetApplicationIcon(CtgEditorConfig ctgEditorConfig)
        {
            var relativeIconPath = ctgEditorConfig.IsSimdesigner ? CommonConstants.RELATIVE_SIMDESIGNER_ICON_PATH
                                                                 : CommonConstants.RELATIVE_DEFAULT_ICON_PATH;

            var iconPath = Path.Combine(ctgEditorConfig.RootPath, relativeIconPath);

            // The Uri is built outside the try and only FileNotFoundException is caught, so other
            // failures from the path or image load reach the caller.
            var uri = new Uri(iconPath);

            try
            {
                return new BitmapImage(uri);
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                Log.Error(fileNotFoundException, $"File not found at GetApplicationIcon. Path: {iconPath}");
                LleapEventHubHandlerService.Instance()
                    .SendGenericLogEventAsync(
                        Zalrevel.Events.Models.Enums.LogLevel.Error,
                        fileNotFoundException.Message,
                        fileNotFoundException)
                    .ConfigureAwait(false);
            }

            // SetupWindow assigns this null straight to Window.Icon.
            return null;
        }

        internal static CtgBase_VM GenerateCtgSetupVm(CtgEditorConfig ctgEditorConfig, Window window)
        {
            var title = Translator.gettextTranslate(CommonConstants.CTG_EDITOR_TITLE, false);

            // Static, so the value applies to Grid_VM as a whole rather than to this view model
            // only, and it is set before CtgSetup_VM is built.
            Grid_VM.UpperRedLevel = 180;
            var viewModel = new CtgSetup_VM(title, ctgEditorConfig);

            // Captured by the handler so the output steps run at most once even if RequestClose
            // fires again; window.Close is still called every time.
            var closeCalled = false;
            viewModel.RequestClose += () =>
                {
                    // Output is only produced when the app was started with -tmp; without it,
                    // closing just closes the window.
                    if (!string.IsNullOrEmpty(ctgEditorConfig.TempFile) && !closeCalled)
                    {
                        // Old temp files are removed first, so after a cancel both are gone and
                        // the caller sees no selection. When not cancelled, the steps below write
                        // them again, the preset file only if something is selected.
                        DeleteTempFiles(ctgEditorConfig);

                        if (!viewModel.IsCancelled)
                        {
                            HandleSelectedBaselineValues(viewModel, ctgEditorConfig.TempBaselineFile);
                            HandleSelectedPresets(viewModel, ctgEditorConfig.TempFile);
                            UpdateLocalPatterns(viewModel, ctgEditorConfig);
                        }
                    }
                    closeCalled = true;
                    window.Close();
            };

            return viewModel;
        }

        /// <summary>
        /// Unlike the setup path, this close handler has no cancel check or once-only guard: every
        /// RequestClose saves local patterns if they changed and closes the window.
        /// </summary>
        internal static CtgBase_VM GenerateCtgManagePresetsVm(CtgEditorConfig ctgEditorConfig, Window window)
        {
            // The view is as wide as the window that SetupWindow makes from -width; for example,
            // -width800 gives a minimum width of 800. A width of 0 gives 0.
            var viewModel = new CtgManagePresets_VM(ctgEditorConfig, ctgEditorConfig.Width);
            viewModel.RequestClose += () =>
            {
                UpdateLocalPatterns(viewModel, ctgEditorConfig);
                window.Close();
            };
            return viewModel;
        }

        /// <summary>
        /// args[0] is the executable path, which gives RootPath. With no further arguments the
        /// defaults are returned, which makes CtgWindow maximize without the tool-window style. Any
        /// extra argument, known or not, turns on IsSimdesigner and UseToolwindow.
        /// </summary>
        internal static CtgEditorConfig HandleArguments(string[] args)
        {
            var ctgEditorConfig = new CtgEditorConfig()
            {
                ServerPatterns = GetServerPatterns(),
                RootPath = Path.GetDirectoryName(args[0])
            };

            if (args.Length <= 1)
            {
                return ctgEditorConfig;
            }

            ctgEditorConfig.IsSimdesigner = true;
            ctgEditorConfig.UseToolwindow = true;

            // args[0] is also run through the checks; unknown arguments are ignored, and a
            // repeated option overwrites the earlier value.
            foreach (var arg in args)
            {
                // Lowercasing makes option names case-insensitive but also lowercases the values
                // taken from them, including file paths.
                var argLowerCase = arg.ToLowerInvariant();

                // The order of these checks would matter if one prefix began another; none of
                // them does.
                if (argLowerCase.StartsWith(CommonConstants.LOCAL_PRESET_FILE))
                {
                    ctgEditorConfig.LocalPresetFile = argLowerCase.Substring(CommonConstants.LOCAL_PRESET_FILE.Length);
                }
                else if (argLowerCase.StartsWith(CommonConstants.SIMULATION_PRESET_FILE))
                {
                    ctgEditorConfig.SimulationPresetFile = argLowerCase.Substring(CommonConstants.SIMULATION_PRESET_FILE.Length);
                }
                else if (argLowerCase.StartsWith(CommonConstants.TEMP_FILE))
                {
                    ctgEditorConfig.TempFile = argLowerCase.Substring(CommonConstants.TEMP_FILE.Length);
                }
                else if (argLowerCase.StartsWith(CommonConstants.TEMP_BASELINE_FILE))
                {
                    ctgEditorConfig.TempBaselineFile = argLowerCase.Substring(CommonConstants.TEMP_BASELINE_FILE.Length);
                }
                else if (argLowerCase.StartsWith(CommonConstants.SHOW_MANAGE_PRESETS_DIRECT))
                {
                    ctgEditorConfig.ShowManagePresetsDirect = true;
                }
                else if (argLowerCase.StartsWith(CommonConstants.HEIGHT))
                {
                    var height = argLowerCase.Substring(CommonConstants.HEIGHT.Length);
                    // A value that does not parse keeps the previous one; for example -height600
                    // sets 600 while -heightabc leaves Height unchanged. The other three numbers
                    // work the same way.
                    ctgEditorConfig.Height = int.TryParse(height, out var parsedHeight) ? parsedHeight : ctgEditorConfig.Height;
                }
                else if (argLowerCase.StartsWith(CommonConstants.WIDTH))
                {
                    var width = argLowerCase.Substring(CommonConstants.WIDTH.Length);
                    ctgEditorConfig.Width = int.TryParse(width, out var parsedWidth) ? parsedWidth : ctgEditorConfig.Width;
                }
                else if (argLowerCase.StartsWith(CommonConstants.TOP))
                {
                    var top = argLowerCase.Substring(CommonConstants.TOP.Length);
                    ctgEditorConfig.Top = int.TryParse(top, out var parsedTop) ? parsedTop : ctgEditorConfig.Top;
                }
                else if (argLowerCase.StartsWith(CommonConstants.LEFT))
                {
                    var left = argLowerCase.Substring(CommonConstants.LEFT.Length);
                    ctgEditorConfig.Left = int.TryParse(left, out var parsedLeft) ? parsedLeft : ctgEditorConfig.Left;
                }
            }

            return ctgEditorConfig;
        }

        /// <summary>
        /// Takes a dynamic view model because both CtgSetup_VM and CtgManagePresets_VM are passed
        /// in, so LocalPatterns is resolved at run time. The file is written only when the text
        /// differs from the config. The config is updated before the write, so it holds the new
        /// text even if saving fails.
        /// </summary>
        private static void UpdateLocalPatterns(dynamic viewModel, CtgEditorConfig ctgEditorConfig)
        {
            if (!viewModel.LocalPatterns.Equals(ctgEditorConfig.LocalPatterns))
            {
                ctgEditorConfig.LocalPatterns = viewModel.LocalPatterns;
                try
                {
                    File.WriteAllText(ctgEditorConfig.LocalPresetFile, ctgEditorConfig.LocalPatterns);
                }
                catch (Exception exception)
                {
                    Log.Error(exception, "Error occurred in UpdateLocalPatterns, during local patterns saving!");
                    LleapEventHubHandlerService.Instance()
                        .SendGenericLogEventAsync(
                            Zalrevel.Events.Models.Enums.LogLevel.Error,
                            exception.Message,
                            exception)
                        .ConfigureAwait(false);
                }

            }
        }

        private static void HandleSelectedPresets(CtgSetup_VM viewModel, string tempFile)
        {
            // Each selected setup pattern string is parsed from XML into a CtgPatternType, and the
            // collection is serialized back as one document.
            var presetStrings = viewModel.SelectedSetup.GetPatterns();

            // With nothing selected no file is written, so the temp file deleted earlier stays
            // absent.
            if (presetStrings.Count > 0)
            {
                var selectedPatterns = new CtgPatterns();

                foreach (var presetString in presetStrings)
                {
                    var pattern = new CtgPatternType();
                    pattern.FromXml(presetString);
                    selectedPatterns.PatternCol.Add(pattern);
                }
                try
                {
                    File.WriteAllText(tempFile, selectedPatterns.ToXml());
                }
                catch (Exception exception)
                {
                    Log.Error(exception, "Error occurred in HandleSelectedPresets, during temp file saving!");
                    LleapEventHubHandlerService.Instance()
                        .SendGenericLogEventAsync(
                            Zalrevel.Events.Models.Enums.LogLevel.Error,
                            exception.Message,
                            exception)
                        .ConfigureAwait(false);
                }

            }
        }

        private static void HandleSelectedBaselineValues(CtgSetup_VM viewModel, string tempBaselineFile)
        {
            // Each selected baseline adds id;value| with a trailing separator; for example ids 3
            // and 7 with values 120 and 80 give 3;120|7;80|.
            var baselineValueString = new StringBuilder();

            foreach (var baseline in viewModel.Live.BaseLines.Parameters)
            {
                if (baseline.IsSelected)
                {
                    baselineValueString.Append($"{baseline.Id};{baseline.ValueString}|");
                }
            }
            try
            {
                // Written even when nothing is selected, giving an empty file; a null or empty
                // path makes WriteAllText throw, which is caught and logged.
                File.WriteAllText(tempBaselineFile, baselineValueString.ToString());
            }
            catch (Exception exception)
            {
                Log.Error(exception, "Error occurred in HandleSelectedBaselineValues, during baselineValue saving!");
                LleapEventHubHandlerService.Instance()
                    .SendGenericLogEventAsync(
                        Zalrevel.Events.Models.Enums.LogLevel.Error,
                        exception.Message,
                        exception)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Tries both deletions independently and returns false if either fails; File.Exists is
        /// false for a null or empty path, so unset files are skipped.
        /// </summary>
        private static bool DeleteTempFiles(CtgEditorConfig ctgEditorConfig)
        {
            var fileDeleted = true;

            if (File.Exists(ctgEditorConfig.TempFile))
            {
                try
                {
                    File.Delete(ctgEditorConfig.TempFile);
                }
                catch (Exception exception)
                {
                    fileDeleted = false;
                    Log.Error(exception, $"Error occurred during file deletion: {ctgEditorConfig.TempFile}");
                    LleapEventHubHandlerService.Instance()
                        .SendGenericLogEventAsync(
                            Zalrevel.Events.Models.Enums.LogLevel.Error,
                            exception.Message,
                            exception)
                        .ConfigureAwait(false);
                }
            }

            if (File.Exists(ctgEditorConfig.TempBaselineFile))
            {
                try
                {
                    File.Delete(ctgEditorConfig.TempBaselineFile);
                }
                catch (Exception exception)
                {
                    Log.Error(exception, $"Error occurred during file deletion: {ctgEditorConfig.TempBaselineFile}");
                    fileDeleted = false;
                    LleapEventHubHandlerService.Instance()
                        .SendGenericLogEventAsync(
                            Zalrevel.Events.Models.Enums.LogLevel.Error,
                            exception.Message,
                            exception)
                        .ConfigureAwait(false);
                }
            }
            return fileDeleted;
        }
    }
}
