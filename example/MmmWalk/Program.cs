using System;
using System.IO;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

/// <summary>
/// Usage: MmmWalk FILE. Parses the MMM file and prints the walk of its tree: each rule as the
/// listener enters it, indented by depth, with its tokens; or the syntax errors.
/// </summary>
public static class Program
{
	private class Printer : MMMGrammarBaseListener
	{
		private int _depth;

		public override void EnterEveryRule(ParserRuleContext context)
		{
			Console.WriteLine(new string(' ', 2 * _depth++) + MMMGrammarParser.ruleNames[context.RuleIndex]);
		}

		public override void ExitEveryRule(ParserRuleContext context)
		{
			_depth--;
		}

		public override void VisitTerminal(ITerminalNode node)
		{
			if (node.Symbol.Type != TokenConstants.Eof)
			{
				Console.WriteLine(new string(' ', 2 * _depth) + "'" + node.GetText() + "'");
			}
		}
	}

	private class Errors : BaseErrorListener
	{
		public int Count;

		public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
		{
			Count++;
			Console.WriteLine("line " + line + ":" + charPositionInLine + " " + msg);
		}
	}

	public static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: MmmWalk FILE");
			return 2;
		}
		var parser = new MMMGrammarParser(new CommonTokenStream(new MMMGrammarLexer(new AntlrInputStream(File.ReadAllText(args[0])))));
		var errors = new Errors();
		parser.RemoveErrorListeners();
		parser.AddErrorListener(errors);
		var tree = parser.parse();
		if (errors.Count > 0)
		{
			return 1;
		}
		ParseTreeWalker.Default.Walk(new Printer(), tree);
		return 0;
	}
}
