namespace App.Controls
{
    using System.Runtime.CompilerServices;

    internal sealed class FnvHasher
    {
        internal static uint ComputeHash(string determinationString)
        {
        uint hash = 0;
        if (determinationString != null)
        {
            hash = 0x811c9dc5;
            int index = 0;
            while (true)
            {
                if (index >= determinationString.Length)
                {
                    break;
                }
                hash = (determinationString[index] ^ hash) * 0x1000193;
                index++;
            }
        }
        return hash;
        }
    }
}
