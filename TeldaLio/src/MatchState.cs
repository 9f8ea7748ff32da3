/*
 * Two bit values, symbol present and match present; HasSymbolAndMatch is their bitwise combination
 * 0b11.
 */
using UnityEngine;
using TeldaLio;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Tree;
using Interval = Antlr4.Runtime.Misc.Interval;

internal enum MatchState
{
	HasSymbol = 0b01,
	HasMatch = 0b10,
	HasSymbolAndMatch = 0b11,
}
