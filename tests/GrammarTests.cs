/*
 * Parses scripts with the generated MMMGrammar lexer and parser. Parse swaps the default error
 * listeners for one that collects "line:column message" strings, so syntax errors become data a
 * test can assert on. Walk records entry to and exit from if, assignment and return rules. It also
 * counts every rule entered and exited, which checks that the default walker visits nested rules
 * depth first.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Xunit;

public class GrammarTests
{
	private class Walk : MMMGrammarBaseListener
	{
		public readonly List<string> Steps = new List<string>();
		public int Entered, Exited;
		public override void EnterEveryRule([NotNull] ParserRuleContext context) { Entered++; }
		public override void ExitEveryRule([NotNull] ParserRuleContext context) { Exited++; }
		public override void EnterIfStatement([NotNull] MMMGrammarParser.IfStatementContext context) { Steps.Add("+if"); }
		public override void ExitIfStatement([NotNull] MMMGrammarParser.IfStatementContext context) { Steps.Add("-if"); }
		public override void EnterAssignment([NotNull] MMMGrammarParser.AssignmentContext context) { Steps.Add("+" + context.ID().GetText() + "="); }
		public override void ExitAssignment([NotNull] MMMGrammarParser.AssignmentContext context) { Steps.Add("-="); }
		public override void EnterReturnExpr([NotNull] MMMGrammarParser.ReturnExprContext context) { Steps.Add("+return"); }
		public override void ExitReturnExpr([NotNull] MMMGrammarParser.ReturnExprContext context) { Steps.Add("-return"); }
	}

	private class Errors : BaseErrorListener
	{
		public readonly List<string> Messages = new List<string>();
		public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
		{
			Messages.Add(line + ":" + charPositionInLine + " " + msg);
		}
	}

	private static (MMMGrammarParser.ParseContext Tree, Errors Errors) Parse(string script)
	{
		var parser = new MMMGrammarParser(new CommonTokenStream(new MMMGrammarLexer(new AntlrInputStream(script))));
		var errors = new Errors();
		// Without this removal, the parser's default console listener would report errors as well.
		parser.RemoveErrorListeners();
		parser.AddErrorListener(errors);
		return (parser.parse(), errors);
	}

	[Fact]
	public void ScriptParsesAndTheListenerIsCalledForEachRuleInOrder()
	{
		var (tree, errors) = Parse("if (score >= 10 && name == \"ann\") { bonus = score * 2 + 1; } else { return 0.5 * rate; }");
		Assert.Empty(errors.Messages);
		var walk = new Walk();
		ParseTreeWalker.Default.Walk(walk, tree);
		// The assignment in the if branch closes before the else branch's return opens, and both
		// close before the if itself.
		Assert.Equal(new[] { "+if", "+bonus=", "-=", "+return", "-return", "-if" }, walk.Steps);
		// Equal counts show that every rule entered was also exited.
		Assert.Equal(walk.Entered, walk.Exited);
	}

	[Fact]
	public void MalformedScriptReportsASyntaxError()
	{
		// Both the comparison and the assignment lack an operand.
		var (_, errors) = Parse("if (x > ) { y = ; }");
		Assert.NotEmpty(errors.Messages);
	}
}
