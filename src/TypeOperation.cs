/// <summary>
/// Converts stored unsigned integers to floats in thousandths and back, and integers to booleans
/// and back, where any nonzero value is true.
/// </summary>
public class TypeOperation
{
  public static float Int_2_Float(uint v)
  {
    return v / 1000f;
  }

  public static uint Float_2_Int(float v)
  {
    // Truncates toward zero, so 1.2345 becomes 1234.
    return (uint)(v * 1000);
  }

  public static bool Int_2_Bool(uint v)
  {
    if (0 == v)
      return false;
    return true;
  }
  public static uint Bool_2_Int(bool v)
  {
    if (v)
      return 1;
    return 0; 
  }
}
