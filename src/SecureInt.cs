/*
 * Holds an int as the sum of the real value and a random offset chosen per instance, so the stored
 * field is shifted from the value it stands for. GetValue subtracts the offset back.
 */
using UnityEngine;

public class SecureInt {

    int offset; // deltaDb
    int value; // new value of the int

    public SecureInt (int value)
    {
        // Unity's integer Random.Range excludes the upper bound, so the offset lies between -1000
        // and 999. For example, value 3 with offset -250 stores -247, and GetValue returns 3.
        offset = Random.Range (-1000, 1000);

        this.value = value + offset;
    }

    // unsafe method which return value
    public int GetValue ()
    {
        return value - offset;
    }

    public override string ToString ()
    {
        return this.GetValue().ToString();
    }

    /// <summary>
    /// Each operator reads the plain values and builds a new SecureInt with a fresh offset. The
    /// operands are not changed, and ++ or -- on a variable rebinds it to the new instance.
    /// </summary>
    public static SecureInt operator + (SecureInt i1, SecureInt i2)
    {
        return new SecureInt (i1.GetValue () + i2.GetValue ());
    }

    public static SecureInt operator - (SecureInt i1, SecureInt i2)
    {
        return new SecureInt (i1.GetValue () - i2.GetValue ());
    }

    public static SecureInt operator -- (SecureInt i1)
    {
        return new SecureInt (i1.GetValue () - 1);
    }

    public static SecureInt operator ++ (SecureInt i1)
    {
        return new SecureInt (i1.GetValue () + 1);
    }
}
