/*
 * Declares a callback delegate that takes an integer value and a function name and returns an int.
 */
using CamShow.CustomModel;
using System.Windows;
using System.Windows.Controls;
using CamShow.Model;

namespace CamShow
{
    public delegate int CaptureDeskReturn(int ReturnValue, string ReturnFuncName);
}
