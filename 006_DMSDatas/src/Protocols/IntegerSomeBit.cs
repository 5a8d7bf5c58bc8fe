/*
 * Reads or sets one bit of an int, with positions counted from 0. For example,
 * getIntegerSomeBit(10, 1) shifts 1010 to 101 and returns 1, and setIntegerSomeBit(2, 1, true)
 * returns 5. The two methods take the position in different argument places.
 */
namespace DMS_Datas.Protocols
{
    public class IntegerSomeBit
    {
        //========================================================
        // 返回某个bit的值
        // _Resource:整数int
        // _Mask：对应第几bit，从0开始编号
        public static int getIntegerSomeBit(int _Resource, int _Mask)
        {
            _Resource >>= _Mask;
            return  _Resource & 1;
        }
        //========================================================
        //设置某一位的值,其他位不变
        public static int setIntegerSomeBit(int _Mask, int a, bool flag)
        {
            if (flag == true)
            {
                a |= (1 << _Mask);   //把a的对应位置置为1（若要置0，使用&操作符）
            }
            else
            {
                a &= ~(1 << _Mask);  //把a的对应位置置为0 
            }

            return a;
        }
    }
}
