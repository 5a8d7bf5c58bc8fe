/*
 * Vendor view model that adds a copy constructor and a protocol test handler. Test_click passes
 * IsHex, Code, InputText and OutputText to MatrixProtocol.GetMatrixProtocol and puts the result in
 * OutputCode for display.
 */
using System;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class MatrixVenderViewModel: MatrixVenderViewModelFunc
    {
        public MatrixVenderViewModel() { }

        /// <summary>
        /// Copies only the listed settings; InputText, OutputText and OutputCode keep the new
        /// object's defaults.
        /// </summary>
        public MatrixVenderViewModel(MatrixVenderViewModel temp) 
        {
            UUID = temp.UUID;
            Name = temp.Name;
            Model = temp.Model;
            Code = temp.Code;
            IsHex = temp.IsHex;
            Type = temp.Type;
            ConnectionMode = temp.ConnectionMode;
            Input = temp.Input;
            Output = temp.Output;
            COM = temp.COM;
            BaudRate = temp.BaudRate;
            DataBit = temp.DataBit;
            StopBit = temp.StopBit;
            CheckBit = temp.CheckBit;
            IpAddress = temp.IpAddress;
            Port = temp.Port;
            Delay = temp.Delay;
            Address = temp.Address;
        }
        /// <summary>
        /// Neither argument is used.
        /// </summary>
        public void Test_click(object view, RoutedEventArgs e)
        {
            OutputCode= MatrixProtocol.MatrixProtocol.GetMatrixProtocol(IsHex, Code, InputText, OutputText);
           


        }
    }
}
