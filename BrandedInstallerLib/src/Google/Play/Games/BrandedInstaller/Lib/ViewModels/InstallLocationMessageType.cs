/*
 * Severity of an install-location message. InstallLocationMessageTypeToBrushConverter colours
 * Warning yellow, Error red and None grey.
 */
using Google.Play.Games.Observables.ViewModels;
using Google.Play.Games.BrandedInstaller.Lib.StateMachineImpl;
using System.Windows;
using System.Windows.Controls;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels
{
    public enum InstallLocationMessageType
    {
        None,
        Warning,
        Error
    }
}
