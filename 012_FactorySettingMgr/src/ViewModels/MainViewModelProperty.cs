/*
 * Empty base view model deriving from Plugin; it adds no members.
 */
using DMS.Data;
using Caliburn.Micro;
using DMS.Interface;
using System.Windows;

namespace FactorySettingMgr.ViewModels
{
    public class MainViewModelProperty : Plugin
    {
    }
}
