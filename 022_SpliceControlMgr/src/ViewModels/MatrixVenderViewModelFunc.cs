/*
 * Maps a matrix vendor field by field between the MatrixVender storage model and the bindable
 * MatrixVenderViewModel. FromModel builds a new view model from a model, and ToModel builds a new
 * model from this one. IsSelected, OutputText, InputText, OutputCode and the option lists are not
 * copied in either direction.
 */
using DMS.Module;
using System;
using DMS.Models;
using DMS;
using Caliburn.Micro;
using System.Reflection.Emit;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 矩阵厂商视图模型
    /// </summary>
    public class MatrixVenderViewModelFunc : MatrixVenderViewModelProperty
    {
        #region 业务映射方法
        /// <summary>
        /// 从数据库模型转换成界面模型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static MatrixVenderViewModel FromModel(MatrixVender model)
        {
            // Each mapped setter raises a change notification, and the model's values replace the
            // property defaults, including the generated UUID.
            return new MatrixVenderViewModel
            {
                Address = model.address,
                BaudRate = model.baudRate,
                CheckBit = model.checkBit,
                Code = model.code,
                COM = model.com,
                ConnectionMode = model.connectionMode,
                DataBit = model.dataBit,
                Delay = model.delay,
                Input = model.input,
                IpAddress = model.ipAddress,
                Model = model.model,
                Name = model.name,
                Output = model.output,
                Port = model.port,
                StopBit = model.stopBit,
                Type = model.type,
                UUID = model.uuid,
                IsHex = model.isHex
            };
        }

        /// <summary>
        /// 将界面模型转换成数据库模型
        /// </summary>
        public MatrixVender ToModel()
        {
            // Returns a new MatrixVender on every call, carrying the same eighteen fields that
            // FromModel reads.
            return new MatrixVender
            {
                address = Address,
                baudRate = BaudRate,
                checkBit = CheckBit,
                code = Code,
                com = COM,
                connectionMode = ConnectionMode,
                dataBit = DataBit,
                delay = Delay,
                input = Input,
                ipAddress = IpAddress,
                model = Model,
                name = Name,
                output = Output,
                port = Port,
                stopBit = StopBit,
                type = Type,
                uuid = UUID,
                isHex = IsHex
            };
        }
        #endregion
    }
}
