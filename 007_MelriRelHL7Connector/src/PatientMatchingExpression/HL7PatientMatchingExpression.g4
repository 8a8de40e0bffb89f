// Patient matching expression: tells whether a patient matches an incoming message. Generated into
// HL7PatientMatchingExpressionLexer.cs and HL7PatientMatchingExpressionParser.cs by the ANTLR 4 C# target
// (Antlr4.CodeGenerator 4.6.6) with -listener -visitor, so that the contexts dispatch to the listener and
// visitor files shipped with the first commit (the copies the tool writes again are not kept). prog().n is
// an INode tree of the conditional expression's nodes (MelriRel.HL7Connector.ConditionalExpression); it
// evaluates to true for MATCH and false for NOTMATCH.
//
// Keywords are upper case, as in the conditional expression:
//   IF <condition> THEN ... [ELSE ...] ENDIF, MATCH, NOTMATCH
// A condition compares a message or patient value (left) with a value: = and != (or <>), joined by AND and
// parentheses. Values: [PID-3-1], [GRP/PID[2]-3] or [PID[2]-3], {Group.Field} or {Group.Field.NestedField}
// (the patient's internal field), "quoted", EMPTY:
//   IF [PID-3-1] = {Demographic.MRN} AND [PID-7] != EMPTY THEN MATCH ELSE NOTMATCH ENDIF
grammar HL7PatientMatchingExpression;

@parser::header {
using MelriRel.DataAccess.BizEntities;
using MelriRel.HL7Connector.ConditionalExpression;
}

@parser::members {
private readonly ConditionalExpressionData data;

public HL7PatientMatchingExpressionParser(ConditionalExpressionData data, ITokenStream input) : this(input)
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
	| action { $n = $action.n; }
	;

if_statement returns [INode n]
	: IF test=andExpression THEN ifTrue=statements[new StatementsNode(data)]
	  ( ELSE ifFalse=statements[new StatementsNode(data)] )? ENDIF
	  { $n = new IfNode(data, $test.n, $ifTrue.n, $ifFalse.ctx == null ? null : $ifFalse.n); }
	;

action returns [INode n]
	: MATCH { $n = new BooleanNode(data, true); }
	| NOTMATCH { $n = new BooleanNode(data, false); }
	;

andExpression returns [INode n]
	: a=eq_expr { $n = $a.n; } ( AND b=eq_expr { $n = new AndNode(data, $n, $b.n); } )*
	;

eq_expr returns [INode n]
	: leftIdentifier
	  ( EQ real_expr { $n = new EqNode(data, $leftIdentifier.n, $real_expr.n); }
	  | NEQ real_expr { $n = new NotEqNode(data, $leftIdentifier.n, $real_expr.n); }
	  )
	| LPAREN andExpression RPAREN { $n = $andExpression.n; }
	;

real_expr returns [INode n]
	: constIdentifierFunction { $n = $constIdentifierFunction.n; }
	;

leftIdentifier returns [INode n]
	: identifier { $n = $identifier.n; }
	;

identifier returns [INode n]
	: SEQUENCE { $n = new SequenceNode(data, $SEQUENCE.text); }
	| SEQUENCE_XPATH { $n = new SequenceXPathNode(data, $SEQUENCE_XPATH.text); }
	| INTERNALFIELDFULLNAME { $n = new InternalFieldNode(data, $INTERNALFIELDFULLNAME.text); }
	;

constIdentifierFunction returns [INode n]
	: CONSTANTVALUES { $n = new ValueNode(data, $CONSTANTVALUES.text); }
	| EMPTY { $n = new ValueNode(data, null); }
	| identifier { $n = $identifier.n; }
	;

IF : 'IF' ;
THEN : 'THEN' ;
ELSE : 'ELSE' ;
ENDIF : 'ENDIF' ;
AND : 'AND' ;
EMPTY : 'EMPTY' ;
MATCH : 'MATCH' ;
NOTMATCH : 'NOTMATCH' ;
EQ : '=' ;
NEQ : '!=' | '<>' ;
LPAREN : '(' ;
RPAREN : ')' ;
SEQUENCE_XPATH : '[' ( PATH SEGMENT_NAME REPEAT? | SEGMENT_NAME REPEAT ) SEQ ']' ;
SEQUENCE : '[' SP* SEGMENT_NAME SEQ SP* ']' ;
CONSTANTVALUES : '"' ~["\r\n]* '"' ;
INTERNALFIELDFULLNAME : '{' ~[{}\r\n]+ '}' ;
WS : [ \t\r\n]+ -> skip ;

fragment SP : [ \t] ;
fragment DIGIT : [0-9] ;
fragment SEGMENT_NAME : [A-Za-z] [A-Za-z0-9] [A-Za-z0-9] ;
fragment PATH : ( [A-Za-z_] [A-Za-z0-9_]* '/' )+ ;
fragment REPEAT : '[' DIGIT+ ']' ;
fragment SEQ : ( '-' DIGIT+ )+ ;
