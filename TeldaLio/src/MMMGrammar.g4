// A small statement language: if/else blocks, return and assignment statements, int and float
// arithmetic, and/or and relational predicates over int, float, string and bool atoms.
grammar MMMGrammar;

parse : statement* EOF ;

statement : ifStatement | returnExpr | assignment ;

ifStatement : IF '(' predicate ')' '{' statement* '}' ( ELSE '{' statement* '}' )? ;

returnExpr : RETURN ( intExpression | floatExpression | predicate | stringatom ) ';' ;

assignment : ID '=' ( intExpression | floatExpression | predicate | stringatom ) ';' ;

intExpression : multIntExpression ( ( '+' | '-' ) multIntExpression )* ;

floatExpression : multFloatExpression ( ( '+' | '-' ) multFloatExpression )* ;

multIntExpression : intatom ( ( '*' | '/' | '%' ) intatom )* ;

multFloatExpression : floatatom ( ( '*' | '/' ) floatatom )* ;

predicate : orExpression ;

orExpression : andExpression ( OR andExpression )* ;

andExpression : relationalExpression ( AND relationalExpression )* ;

relationalExpression
    : intExpression RELOP intExpression
    | floatExpression RELOP floatExpression
    | stringatom RELOP stringatom
    | NOT? boolatom
    | NOT? '(' predicate ')'
    ;

boolatom : TRUE | FALSE | ID ;

intatom : INT | ID | '(' intExpression ')' ;

floatatom : FLOAT | ID | '(' floatExpression ')' ;

stringatom : STRING | ID ;

IF : 'if' ;
ELSE : 'else' ;
RETURN : 'return' ;
TRUE : 'true' ;
FALSE : 'false' ;
AND : '&&' | 'and' ;
OR : '||' | 'or' ;
NOT : '!' | 'not' ;
RELOP : '==' | '!=' | '<=' | '>=' | '<' | '>' ;
ID : [a-zA-Z_] [a-zA-Z_0-9]* ;
FLOAT : [0-9]+ '.' [0-9]+ ;
INT : [0-9]+ ;
STRING : '"' ( ~["\\\r\n] | '\\' . )* '"' ;
COMMENT : '//' ~[\r\n]* -> skip ;
WS : [ \t\r\n]+ -> skip ;
