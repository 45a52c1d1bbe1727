namespace App.Controls
{
    using System.Runtime.CompilerServices;

    internal sealed class FnvHasher
    {
        internal static uint ComputeHash(string determinationString)
        {
        uint num = 0;
        if (determinationString != null)
        {
            num = 0x811c9dc5;
            int num2 = 0;
            while (true)
            {
                if (num2 >= determinationString.Length)
                {
                    break;
                }
                num = (determinationString[num2] ^ num) * 0x1000193;
                num2++;
            }
        }
        return num;
        }
    }
}
