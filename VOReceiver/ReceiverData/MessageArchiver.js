// MessageArchiver.js - the VOEvent Receiver's default XML pre-patcher.
//
// Run by the script host in the ReceiverData folder with the event XML on standard input. It
// saves a copy of the message, unchanged, as a new file in the Archive folder beside it (named
// by the UTC time it came, with a count added when that name is taken), then writes the message
// unchanged to standard output for the Receiver to process.

var fso = WScript.CreateObject("Scripting.FileSystemObject");
var xml = WScript.StdIn.ReadAll();

var folder = "Archive";
if (!fso.FolderExists(folder))
    fso.CreateFolder(folder);

function pad(n, width) {
    var s = "" + n;
    while (s.length < width)
        s = "0" + s;
    return s;
}

var now = new Date();
var stamp = now.getUTCFullYear() + pad(now.getUTCMonth() + 1, 2) + pad(now.getUTCDate(), 2) + "-" +
    pad(now.getUTCHours(), 2) + pad(now.getUTCMinutes(), 2) + pad(now.getUTCSeconds(), 2) + "-" +
    pad(now.getUTCMilliseconds(), 3);
var name = fso.BuildPath(folder, "VOEvent-" + stamp + ".xml");
for (var n = 1; fso.FileExists(name); n++)
    name = fso.BuildPath(folder, "VOEvent-" + stamp + "-" + n + ".xml");

var copy = fso.CreateTextFile(name, false);
copy.Write(xml);
copy.Close();

WScript.StdOut.Write(xml);
WScript.Quit(0);
