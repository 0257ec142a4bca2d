using System;

namespace TaldaVia
{
    class Program
    {
        static void Main(string[] args)
        {
            RestClient client = new RestClient();
            string[] values = client.ProcessLogin(args[0], args[1]);

            foreach (string value in values)
            {
                Console.WriteLine(value);
            }

            if (args.Length > 2 && values[1] != "")
            {
                client.SendExe(values[1], args[2]);
            }
        }
    }
}
