// Stand-in for the splice controller, a device: run it and point the program's communication
// setting (network, 127.0.0.1 and the port printed, or a search from this machine's card) at it.
using System;

namespace Controller
{
    class Program
    {
        static void Main(string[] args)
        {
            using (var controller = new SpliceController(args.Length > 0 ? int.Parse(args[0]) : 5000))
            {
                Console.WriteLine("Splice controller stand-in on 127.0.0.1:" + controller.Port + "; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
