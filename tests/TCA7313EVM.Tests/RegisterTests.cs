/*
 * xUnit tests that pin the register names of two chip classes to fixed byte addresses, and check
 * that Auto_Increment adds bit 0x10 to a register's own address bits.
 */
using TCA7313_GUI;
using Xunit;

namespace TCA7313EVM.Tests
{
  public class RegisterTests
  {
    //The register names the window's handlers write must give the chips' addresses
    [Fact]
    public void Register_names_resolve_to_chip_addresses()
    {
      Assert.Equal(0x02, TCA7313.Registers.BlinkPhase00.toByte());
      Assert.Equal(0x03, TCA7313.Registers.BlinkPhase01.toByte());
      Assert.Equal(0x0A, TCA7313.Registers.BlinkPhase10.toByte());
      Assert.Equal(0x0B, TCA7313.Registers.BlinkPhase11.toByte());
      Assert.Equal(0x06, TCA7313.Registers.PortsConfig0.toByte());
      Assert.Equal(0x0E, TCA7313.Registers.MasterInt.toByte());
      Assert.Equal(0x0F, TCA7313.Registers.Conf.toByte());
      // The eight OutputInt registers must be consecutive from 0x10, so OutputInt3 gives 0x13 and
      // OutputInt7 gives 0x17.
      var outputInts = new[] { TCA7313.Registers.OutputInt0, TCA7313.Registers.OutputInt1, TCA7313.Registers.OutputInt2,
        TCA7313.Registers.OutputInt3, TCA7313.Registers.OutputInt4, TCA7313.Registers.OutputInt5,
        TCA7313.Registers.OutputInt6, TCA7313.Registers.OutputInt7 };
      for (int i = 0; i < 8; i++)
      {
        Assert.Equal(0x10 + i, outputInts[i].toByte());
      }

      // These six timing registers must also be consecutive, from FADE_ON at 0x03 up to MAX_INT at
      // 0x08.
      var timing = new[] { TCA6507.Registers.FADE_ON, TCA6507.Registers.FULLY_ON, TCA6507.Registers.FADE_OFF,
        TCA6507.Registers.OFF1, TCA6507.Registers.OFF2, TCA6507.Registers.MAX_INT };
      for (int i = 0; i < 6; i++)
      {
        Assert.Equal(0x03 + i, timing[i].toByte());
      }
    }

    //write_6507_port starts its three select bytes at SELECT0 with auto increment
    [Fact]
    public void Auto_Increment_sets_bit_0x10()
    {
      // SELECT0 gives exactly 0x10, so its own address bits are all zero.
      Assert.Equal(0x10, TCA6507.Registers.SELECT0.Auto_Increment());
      // INIT keeps its low bits next to the flag.
      Assert.Equal(0x1A, TCA6507.Registers.INIT.Auto_Increment());
    }
  }
}
