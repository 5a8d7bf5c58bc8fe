/*
 * Shows the one-based position of a ListViewItem in its ListView by asking the view's item
 * container generator for the container's index. A value that is not a ListViewItem throws an
 * invalid cast, because the cast is not guarded.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace PELRIMEX.Converter
{
    /// <summary>
    /// ListView 中获取数据事件的 Index
    /// 用法：
    /// ListViewItem 下插入
    /// <Border>
    ///     <Label 
    ///        Content="{Binding RelativeSource={RelativeSource Mode=FindAncestor, AncestorType={x:Type ListViewItem}},
    ///        Converter={StaticResource listViewItemIndexConverter}}" />
    /// </Border>
    /// </summary>
    public class ListViewItemIndexConverter : IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "0";
            }
            // 处理  ListViewItem 代码

            var item = (ListViewItem)value;
            // An item whose owning items control is not a ListView also shows "0".
            var listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            if (listView == null)
            {
                return "0";
            }
            // IndexFromContainer returns -1 for a container the generator does not own, which also
            // displays as "0". Otherwise index 0 displays as "1".
            int index = listView.ItemContainerGenerator.IndexFromContainer(item);

            return (index + 1).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
