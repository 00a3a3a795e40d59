using System.Linq;
using System.Windows.Controls;

namespace TCA7313_GUI
{
  public static class Extensions
  {
    public static RadioButton SelectedRadioButton(this GroupBox g)
    {
      // The group box content is a panel (a Grid or StackPanel); only its Children are used.
      var panel = (Panel)g.Content;
      // Value is read without a null check, so a radio button with an indeterminate check state
      // throws here. Returns null when no button in the panel is checked.
      return panel.Children.OfType<RadioButton>().Where(rb => rb.IsChecked.Value).FirstOrDefault();
    }

    public static ComboBox parentCombo(this RadioButton g)
    {
      if (g != null)
      {
        var panel = (Panel)g.Parent;
        // Pairs a radio button with the combo box named after its group name plus "combo", found
        // in the same panel.
        return panel.Children.OfType<ComboBox>().Where(cb => cb.Name == g.GroupName + "combo").FirstOrDefault();
      }
      else
        return null;
    }

    public static byte toByte(this TCA6507.Registers e)
    {
      return (byte)e;
    }
    public static byte toByte(this TCA7313.Registers e)
    {
      return (byte)e;
    }
    public static byte Auto_Increment(this TCA6507.Registers e)
    {
      // Sets bit 0x10 on the register address; for example SELECT0 (0x00) becomes 0x10 and INIT
      // (0x0A) becomes 0x1A.
      return (byte)((byte)e | 0x10);
    }
  }
}
