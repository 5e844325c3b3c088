// DefaultEventFilter.js - the VOEvent Receiver's standard event filter.
//
// Run by the script host with the event XML on standard input and the arguments
//   /ftypes:<comma-separated type codes>  /rxdata:<ReceiverData folder>  /signer:<signer id>
// It recognises the event by its IVORN and role and writes one line to standard output:
//   name|message|template[|timecrit]
// An empty name with a message rejects the event. A message may start with ~i, ~w, ~e or ~n to
// choose the icon of the Receiver's balloon.

var kinds = [
    { code: "SWF", label: "Swift GRB",          ivorn: /^ivo:\/\/nasa\.gsfc\.gcn\/SWIFT#/i,    template: "SwiftGRB",    timecrit: true  },
    { code: "INT", label: "INTEGRAL GRB",       ivorn: /^ivo:\/\/nasa\.gsfc\.gcn\/INTEGRAL#/i, template: "IntegralGRB", timecrit: true  },
    { code: "CAT", label: "Catalina transient", ivorn: /\/voeventnet\/catot#/i,                template: "CatalinaOT",  timecrit: false },
    { code: "US1", label: "User 1 event",       ivorn: /\/user1#/i,                            template: "User1",       timecrit: false },
    { code: "US2", label: "User 2 event",       ivorn: /\/user2#/i,                            template: "User2",       timecrit: false }
];

var named = WScript.Arguments.Named;
var ftypes = (named.Exists("ftypes") ? named.Item("ftypes") : "").toUpperCase().split(",");
var signer = named.Exists("signer") ? named.Item("signer") : "";

var xml = WScript.StdIn.ReadAll();
var root = /<(\w+:)?VOEvent\b[^>]*>/.exec(xml);
var ivorn = root ? /\bivorn\s*=\s*["']([^"']*)["']/.exec(root[0]) : null;
var role = root ? /\brole\s*=\s*["']([^"']*)["']/.exec(root[0]) : null;
ivorn = ivorn ? ivorn[1] : "";
role = role ? role[1].toLowerCase() : "observation";

var result = "|~nUnrecognised event " + ivorn + ", ignored|";
if (role != "observation" && role != "test") {
    result = "|~nEvent " + ivorn + " has role " + role + ", ignored|";
} else {
    for (var i = 0; i < kinds.length; i++) {
        var k = kinds[i];
        if (!k.ivorn.test(ivorn))
            continue;
        var active = false;
        for (var j = 0; j < ftypes.length; j++)
            if (ftypes[j].replace(/^\s+|\s+$/g, "") == k.code)
                active = true;
        if (!active) {
            result = "|~i" + k.label + " " + ivorn + " rejected: type " + k.code + " is not in the Filter Type Codes|";
        } else {
            var name = k.code + " " + ivorn.substring(ivorn.indexOf("#") + 1);
            result = name + "|~i" + k.label + (signer != "" ? " signed by " + signer : "") + "|" + k.template + (k.timecrit ? "|timecrit" : "");
        }
        break;
    }
}
WScript.StdOut.Write(result);
WScript.Quit(0);
