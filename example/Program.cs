using System;
using WordOut;

// dotnet run --project example -- PARA OUT FILE...
using (var exp = new WpsExp())
{
    // No WPS is here: hand in the stand-in from stubs/.
    if (exp.wps == null)
    {
        exp.wps = new KWps.Application();
    }
    Console.WriteLine(exp.InsertMerge(args[2..], args[1], int.Parse(args[0])));
}
