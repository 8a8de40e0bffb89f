// Lab conditional expression: decides whether an ORU lab result is written as lab data only or also as text
// lab. Generated into HL7LabConditionalExpressionLexer.cs and HL7LabConditionalExpressionParser.cs by the
// ANTLR 4 C# target (Antlr4.CodeGenerator 4.6.6) with -listener -visitor, so that the contexts dispatch to the
// listener and visitor files shipped with the first commit (the copies the tool writes again are not kept).
// prog().n is the INode tree HL7LabConditionalExpressionEvaluator runs; the nodes are the conditional
// expression's (MelriRel.HL7Connector.ConditionalExpression) plus WriteToLabNode and WriteToTextLabNode.
//
// Keywords are upper case, as in the conditional expression:
//   IF <condition> THEN ... [ELSE ...] ENDIF, WRITETOLAB (lab data only), WRITETOTEXTLAB (lab data and text lab)
// A condition compares a message value (left) with a value: = and != (or <>), joined by AND, OR, parentheses.
// Message values: [OBR-4-1], [GRP/OBX[2]-5] or [OBX[2]-5], [GRP/OBX[EACH]-5], COMBINE(v, ...), TRIM(v);
// values also "quoted" and EMPTY:
//   IF [OBR-4-1] = "CBC" OR TRIM([OBR-4-2]) = "Complete Blood Count" THEN WRITETOTEXTLAB ELSE WRITETOLAB ENDIF
grammar HL7LabConditionalExpression;

@parser::header {
using MelriRel.DataAccess.BizEntities;
using MelriRel.HL7Connector.ConditionalExpression;
}

@parser::members {
private readonly ConditionalExpressionData data;

public HL7LabConditionalExpressionParser(ConditionalExpressionData data, ITokenStream input) : this(input)
{
	this.data = data;
}
}

prog returns [INode n]
	: statements[new ProgramNode(data)] EOF { $n = $statements.n; }
	;

statements[StatementsNode s] returns [StatementsNode n]
	: ( statement { $s.Add($statement.n); } )* { $n = $s; }
	;

statement returns [INode n]
	: if_statement { $n = $if_statement.n; }
	| writeEntity { $n = $writeEntity.n; }
	;

if_statement returns [INode n]
	: IF test=orExpression THEN ifTrue=statements[new StatementsNode(data)]
	  ( ELSE ifFalse=statements[new StatementsNode(data)] )? ENDIF
	  { $n = new IfNode(data, $test.n, $ifTrue.n, $ifFalse.ctx == null ? null : $ifFalse.n); }
	;

writeEntity returns [INode n]
	: WRITETOLAB { $n = new WriteToLabNode(data); }
	| WRITETOTEXTLAB { $n = new WriteToTextLabNode(data); }
	;

orExpression returns [INode n]
	: a=andExpression { $n = $a.n; } ( OR b=andExpression { $n = new OrNode(data, $n, $b.n); } )*
	;

andExpression returns [INode n]
	: a=eq_expr { $n = $a.n; } ( AND b=eq_expr { $n = new AndNode(data, $n, $b.n); } )*
	;

eq_expr returns [INode n]
	: leftIdentifier
	  ( EQ real_expr { $n = new EqNode(data, $leftIdentifier.n, $real_expr.n); }
	  | NEQ real_expr { $n = new NotEqNode(data, $leftIdentifier.n, $real_expr.n); }
	  )
	| LPAREN orExpression RPAREN { $n = $orExpression.n; }
	;

real_expr returns [INode n]
	: constIdentifierFunction { $n = $constIdentifierFunction.n; }
	;

leftIdentifier returns [INode n]
	: identifier { $n = $identifier.n; }
	| functions { $n = $functions.n; }
	;

identifier returns [INode n]
	: SEQUENCE { $n = new SequenceNode(data, $SEQUENCE.text); }
	| SEQUENCE_XPATH { $n = new SequenceXPathNode(data, $SEQUENCE_XPATH.text); }
	| EACH_SEQUENCE_XPATH { $n = new EachSequenceXPathNode(data, $EACH_SEQUENCE_XPATH.text); }
	;

constIdentifierFunction returns [INode n]
	: CONSTANTVALUES { $n = new ValueNode(data, $CONSTANTVALUES.text); }
	| EMPTY { $n = new ValueNode(data, null); }
	| identifier { $n = $identifier.n; }
	| functions { $n = $functions.n; }
	;

functions returns [INode n]
	: combine { $n = $combine.n; }
	| TRIM LPAREN constIdentifierFunction RPAREN { $n = new TrimNode(data, $constIdentifierFunction.n); }
	;

combine returns [INode n]
@init { var list = new List<INode>(); }
	: COMBINE LPAREN a=constIdentifierFunction { list.Add($a.n); }
	  ( COMMA b=constIdentifierFunction { list.Add($b.n); } )* RPAREN { $n = new CombineNode(data, list); }
	;

IF : 'IF' ;
THEN : 'THEN' ;
ELSE : 'ELSE' ;
ENDIF : 'ENDIF' ;
AND : 'AND' ;
OR : 'OR' ;
EMPTY : 'EMPTY' ;
COMBINE : 'COMBINE' ;
TRIM : 'TRIM' ;
WRITETOLAB : 'WRITETOLAB' ;
WRITETOTEXTLAB : 'WRITETOTEXTLAB' ;
EQ : '=' ;
NEQ : '!=' | '<>' ;
LPAREN : '(' ;
RPAREN : ')' ;
COMMA : ',' ;
EACH_SEQUENCE_XPATH : '[' PATH SEGMENT_NAME EACH SEQ ']' ;
SEQUENCE_XPATH : '[' ( PATH SEGMENT_NAME REPEAT? | SEGMENT_NAME REPEAT ) SEQ ']' ;
SEQUENCE : '[' SP* SEGMENT_NAME SEQ SP* ']' ;
CONSTANTVALUES : '"' ~["\r\n]* '"' ;
WS : [ \t\r\n]+ -> skip ;

fragment SP : [ \t] ;
fragment DIGIT : [0-9] ;
fragment SEGMENT_NAME : [A-Za-z] [A-Za-z0-9] [A-Za-z0-9] ;
fragment PATH : ( [A-Za-z_] [A-Za-z0-9_]* '/' )+ ;
fragment REPEAT : '[' DIGIT+ ']' ;
fragment EACH : '[' [Ee][Aa][Cc][Hh] ']' ;
fragment SEQ : ( '-' DIGIT+ )+ ;
