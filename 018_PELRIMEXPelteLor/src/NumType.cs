/*
 * Numeric value kinds: integer or double, each with or without negatives allowed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PELRIMEX.PelteLor
{
    public enum NumType
    {
        Int = 0,    //带负值的整数
        NInt = 1,   //不带负值的整数
        Double = 2, //带负值的double
        NDouble = 3 //不带负值的double
    }
}
