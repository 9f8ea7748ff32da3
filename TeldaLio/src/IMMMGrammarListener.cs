using System;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Strings = System.String;

using TeldaLio;

using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;

/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="MMMGrammarParser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6")]
[System.CLSCompliant(false)]
public interface IMMMGrammarListener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.parse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParse([NotNull] MMMGrammarParser.ParseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.parse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParse([NotNull] MMMGrammarParser.ParseContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.statement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStatement([NotNull] MMMGrammarParser.StatementContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.statement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStatement([NotNull] MMMGrammarParser.StatementContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.ifStatement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIfStatement([NotNull] MMMGrammarParser.IfStatementContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.ifStatement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIfStatement([NotNull] MMMGrammarParser.IfStatementContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.returnExpr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterReturnExpr([NotNull] MMMGrammarParser.ReturnExprContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.returnExpr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitReturnExpr([NotNull] MMMGrammarParser.ReturnExprContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.assignment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAssignment([NotNull] MMMGrammarParser.AssignmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.assignment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAssignment([NotNull] MMMGrammarParser.AssignmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.intExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIntExpression([NotNull] MMMGrammarParser.IntExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.intExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIntExpression([NotNull] MMMGrammarParser.IntExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.floatExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFloatExpression([NotNull] MMMGrammarParser.FloatExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.floatExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFloatExpression([NotNull] MMMGrammarParser.FloatExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.multIntExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMultIntExpression([NotNull] MMMGrammarParser.MultIntExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.multIntExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMultIntExpression([NotNull] MMMGrammarParser.MultIntExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.multFloatExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMultFloatExpression([NotNull] MMMGrammarParser.MultFloatExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.multFloatExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMultFloatExpression([NotNull] MMMGrammarParser.MultFloatExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.predicate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPredicate([NotNull] MMMGrammarParser.PredicateContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.predicate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPredicate([NotNull] MMMGrammarParser.PredicateContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.orExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOrExpression([NotNull] MMMGrammarParser.OrExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.orExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOrExpression([NotNull] MMMGrammarParser.OrExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.andExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAndExpression([NotNull] MMMGrammarParser.AndExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.andExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAndExpression([NotNull] MMMGrammarParser.AndExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.relationalExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRelationalExpression([NotNull] MMMGrammarParser.RelationalExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.relationalExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRelationalExpression([NotNull] MMMGrammarParser.RelationalExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.boolatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBoolatom([NotNull] MMMGrammarParser.BoolatomContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.boolatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBoolatom([NotNull] MMMGrammarParser.BoolatomContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.intatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIntatom([NotNull] MMMGrammarParser.IntatomContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.intatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIntatom([NotNull] MMMGrammarParser.IntatomContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.floatatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFloatatom([NotNull] MMMGrammarParser.FloatatomContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.floatatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFloatatom([NotNull] MMMGrammarParser.FloatatomContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MMMGrammarParser.stringatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStringatom([NotNull] MMMGrammarParser.StringatomContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MMMGrammarParser.stringatom"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStringatom([NotNull] MMMGrammarParser.StringatomContext context);
}
