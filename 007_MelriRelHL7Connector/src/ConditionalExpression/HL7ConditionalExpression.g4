// Conditional expression of an HL7 segment or sequence mapping. Generated into HL7ConditionalExpressionLexer.cs
// and HL7ConditionalExpressionParser.cs by the ANTLR 4 C# target (Antlr4.CodeGenerator 4.6.6) with -listener
// -visitor, so that the contexts dispatch to the listener and visitor files shipped with the first commit
// (the copies the tool writes again are not kept). prog().n is the INode tree the evaluator runs.
//
// Keywords are upper case. Statements:
//   IF <condition> THEN ... [ELSE ...] ENDIF
//   FOREACH seg IN GETSEGMENTS("OBX") ... ENDFOREACH       FOREACH fld IN GETFIELDS(seg, 5) ... ENDFOREACH
//   <target> = <value>         targets: ME (the mapped sequence of the current segment), MEFIELD (the mapped
//                              internal field), HL7 sequences
//   seg = GETFIRSTSEGMENT([OBX-4], [OBR-4])                 FINDPARENTLABRESULT(<condition>)
//   REMOVECURRENTSEGMENT
// Values: "quoted", EMPTY, ME, MEFIELD, {Group.Field} or {Group.Field.NestedField} (internal field),
//   [PID-3-1] (first in the message), [PID-3 OF THIS SEGMENT], [PID-3 OF THIS GROUP], [GRP/PID[2]-3] or
//   [PID[2]-3] (path and repetition), [PID[EACH]-3] and [GRP/PID[EACH]-3] (every repetition),
//   COMBINE(v, ...), TRIM(v, ...), NEWLINE, GETAREACODE(v), GETLOCALNUMBER(v), GETSEGMENTVALUE(seg, [OBX-5]),
//   GETFIELDVALUE(fld[, component[, subcomponent]]).
// Conditions: v = v, v != v (or <>), EXISTS(<sequence>), TRUE, FALSE, NOT, AND, OR and parentheses:
//   IF [PID-8] = "M" AND NOT EXISTS([PID-29]) THEN MEFIELD = "Male" ENDIF
grammar HL7ConditionalExpression;

@parser::header {
using MelriRel.DataAccess.BizEntities;
}

@parser::members {
private readonly ConditionalExpressionData data;
private readonly HashSet<SegmentOrFieldIdentifierNode> segmentIdentifierNodes = new HashSet<SegmentOrFieldIdentifierNode>();

public HL7ConditionalExpressionParser(ConditionalExpressionData data, ITokenStream input) : this(input)
{
	this.data = data;
}
}

prog returns [INode n]
@init { segmentIdentifierNodes.Clear(); }
	: statements[new ProgramNode(data)] EOF { $n = $statements.n; }
	;

statements[StatementsNode s] returns [StatementsNode n]
	: ( statement { $s.Add($statement.n); } )* { $n = $s; }
	;

statement returns [INode n]
	: if_statement { $n = $if_statement.n; }
	| foreach_statement { $n = $foreach_statement.n; }
	| assignment { $n = $assignment.n; }
	| findParentLabResult { $n = $findParentLabResult.n; }
	| REMOVECURRENTSEGMENT { $n = new RemoveCurrentSegmentNode(data); }
	;

if_statement returns [INode n]
	: IF test=bool_expr THEN ifTrue=statements[new StatementsNode(data)]
	  ( ELSE ifFalse=statements[new StatementsNode(data)] )? ENDIF
	  { $n = new IfNode(data, $test.n, $ifTrue.n, $ifFalse.ctx == null ? null : $ifFalse.n); }
	;

foreach_statement returns [INode n]
	: FOREACH segmentOrFieldIdentifier IN
	  ( getSegmentsByName body=statements[new StatementsNode(data)]
	    { $n = new ForEachNode(data, $segmentOrFieldIdentifier.n, $getSegmentsByName.n, $body.n); }
	  | getFields body=statements[new StatementsNode(data)]
	    { $n = new ForEachNode(data, $segmentOrFieldIdentifier.n, $getFields.n, $body.n); }
	  ) ENDFOREACH
	;

assignment returns [INode n]
	: leftIdentifier EQ const_identifier_ScalarFunctions
	  { $n = new AssignNode(data, $leftIdentifier.n, $const_identifier_ScalarFunctions.n); }
	| segmentOrFieldIdentifier EQ getFirstSegment
	  { $n = new AssignNode(data, $segmentOrFieldIdentifier.n, $getFirstSegment.n); }
	;

leftIdentifier returns [ICanAssignNode n]
	: ME { $n = new MeNode(data); }
	| MEFIELD { $n = new MeFieldNode(data); }
	| SEQUENCE { $n = new SequenceNode(data, $SEQUENCE.text); }
	| SEQUENCE_OF_THIS_SEGMENT { $n = new SequenceOfThisSegmentNode(data, $SEQUENCE_OF_THIS_SEGMENT.text); }
	| SEQUENCE_OF_THIS_GROUP { $n = new SequenceOfThisGroupNode(data, $SEQUENCE_OF_THIS_GROUP.text); }
	| SEQUENCE_XPATH { $n = new SequenceXPathNode(data, $SEQUENCE_XPATH.text); }
	;

identifier returns [INode n]
	: ME { $n = new MeNode(data); }
	| MEFIELD { $n = new MeFieldNode(data); }
	| SEQUENCE { $n = new SequenceNode(data, $SEQUENCE.text); }
	| SEQUENCE_OF_THIS_SEGMENT { $n = new SequenceOfThisSegmentNode(data, $SEQUENCE_OF_THIS_SEGMENT.text); }
	| SEQUENCE_OF_THIS_GROUP { $n = new SequenceOfThisGroupNode(data, $SEQUENCE_OF_THIS_GROUP.text); }
	| SEQUENCE_XPATH { $n = new SequenceXPathNode(data, $SEQUENCE_XPATH.text); }
	| EACH_SEQUENCE { $n = new EachSequenceNode(data, $EACH_SEQUENCE.text); }
	| EACH_SEQUENCE_XPATH { $n = new EachSequenceXPathNode(data, $EACH_SEQUENCE_XPATH.text); }
	| INTERNALFIELDFULLNAME { $n = new InternalFieldNode(data, $INTERNALFIELDFULLNAME.text); }
	;

segmentOrFieldIdentifier returns [SegmentOrFieldIdentifierNode n]
	: ID { $n = new SegmentOrFieldIdentifierNode(data, $ID.text); segmentIdentifierNodes.Add($n); }
	;

const_identifier_ScalarFunctions returns [INode n]
	: CONSTANTVALUES { $n = new ValueNode(data, $CONSTANTVALUES.text); }
	| EMPTY { $n = new ValueNode(data, null); }
	| identifier { $n = $identifier.n; }
	| scalarFunctions { $n = $scalarFunctions.n; }
	| getSegmentSequenceValue { $n = $getSegmentSequenceValue.n; }
	| getFieldSequenceValue { $n = $getFieldSequenceValue.n; }
	;

scalarFunctions returns [INode n]
	: combine { $n = $combine.n; }
	| TRIM LPAREN combine_trim_arguments RPAREN
	  { $n = new TrimNode(data, $combine_trim_arguments.list.Count == 1 ? $combine_trim_arguments.list[0] : new CombineNode(data, $combine_trim_arguments.list)); }
	| NEWLINE { $n = new NewLineNode(data); }
	| GETAREACODE LPAREN const_identifier_ScalarFunctions RPAREN
	  { $n = new GetAreaCodeOfPhoneNode(data, $const_identifier_ScalarFunctions.n); }
	| GETLOCALNUMBER LPAREN const_identifier_ScalarFunctions RPAREN
	  { $n = new GetLocalNumberOfPhoneNode(data, $const_identifier_ScalarFunctions.n); }
	;

combine returns [INode n]
	: COMBINE LPAREN combine_trim_arguments RPAREN { $n = new CombineNode(data, $combine_trim_arguments.list); }
	;

combine_trim_arguments returns [IList<INode> list]
@init { $list = new List<INode>(); }
	: a=const_identifier_ScalarFunctions { $list.Add($a.n); }
	  ( COMMA b=const_identifier_ScalarFunctions { $list.Add($b.n); } )*
	;

getSegmentSequenceValue returns [INode n]
	: GETSEGMENTVALUE LPAREN segmentOrFieldIdentifier COMMA
	  ( SEQUENCE { $n = new GetSegmentSequenceValueNode(data, segmentIdentifierNodes, $segmentOrFieldIdentifier.n, $SEQUENCE.text, false); }
	  | SEQUENCE_OF_THIS_GROUP { $n = new GetSegmentSequenceValueNode(data, segmentIdentifierNodes, $segmentOrFieldIdentifier.n, $SEQUENCE_OF_THIS_GROUP.text, true); }
	  | CONSTANTVALUES { $n = new GetSegmentSequenceValueNode(data, segmentIdentifierNodes, $segmentOrFieldIdentifier.n, $CONSTANTVALUES.text, false); }
	  ) RPAREN
	;

getFieldSequenceValue returns [INode n]
	: GETFIELDVALUE LPAREN segmentOrFieldIdentifier ( COMMA c=INT ( COMMA s=INT )? )? RPAREN
	  { $n = $c == null ? new GetFieldSequenceValueNode(data, segmentIdentifierNodes, $segmentOrFieldIdentifier.n)
	       : $s == null ? new GetFieldSequenceValueNode(data, segmentIdentifierNodes, $segmentOrFieldIdentifier.n, $c.text)
	       : new GetFieldSequenceValueNode(data, segmentIdentifierNodes, $segmentOrFieldIdentifier.n, $c.text, $s.text); }
	;

getFirstSegment returns [GetFirstSegmentNode n]
	: GETFIRSTSEGMENT LPAREN target=SEQUENCE COMMA predicate=SEQUENCE RPAREN
	  { $n = new GetFirstSegmentNode(data, $target.text, $predicate.text); }
	;

getSegmentsByName returns [GetSegmentsByNameNode n]
	: GETSEGMENTS LPAREN CONSTANTVALUES RPAREN { $n = new GetSegmentsByNameNode(data, $CONSTANTVALUES.text); }
	;

getFields returns [GetFieldsNode n]
	: GETFIELDS LPAREN segmentOrFieldIdentifier COMMA INT RPAREN
	  { $n = new GetFieldsNode(data, segmentIdentifierNodes, $segmentOrFieldIdentifier.n, $INT.text); }
	;

exists returns [INode n]
	: EXISTS LPAREN leftIdentifier RPAREN { $n = new ExistsNode(data, $leftIdentifier.n as CanAssignNode); }
	;

findParentLabResult returns [INode n]
	: FINDPARENTLABRESULT LPAREN bool_expr RPAREN { $n = new FindParentLabResultNode(data, $bool_expr.n); }
	;

bool_expr returns [INode n]
	: orExpression { $n = $orExpression.n; }
	;

orExpression returns [INode n]
	: a=andExpression { $n = $a.n; } ( OR b=andExpression { $n = new OrNode(data, $n, $b.n); } )*
	;

andExpression returns [INode n]
	: a=eq_expr { $n = $a.n; } ( AND b=eq_expr { $n = new AndNode(data, $n, $b.n); } )*
	;

// NOT x is x = FALSE.
eq_expr returns [INode n]
	: NOT a=eq_expr { $n = new EqNode(data, $a.n, new BooleanNode(data, false)); }
	| l=real_expr { $n = $l.n; }
	  ( EQ r=real_expr { $n = new EqNode(data, $l.n, $r.n); }
	  | NEQ r=real_expr { $n = new NotEqNode(data, $l.n, $r.n); }
	  )?
	;

real_expr returns [INode n]
	: const_identifier_ScalarFunctions { $n = $const_identifier_ScalarFunctions.n; }
	| exists { $n = $exists.n; }
	| TRUE { $n = new BooleanNode(data, true); }
	| FALSE { $n = new BooleanNode(data, false); }
	| LPAREN bool_expr RPAREN { $n = $bool_expr.n; }
	;

IF : 'IF' ;
THEN : 'THEN' ;
ELSE : 'ELSE' ;
ENDIF : 'ENDIF' ;
FOREACH : 'FOREACH' ;
IN : 'IN' ;
ENDFOREACH : 'ENDFOREACH' ;
AND : 'AND' ;
OR : 'OR' ;
NOT : 'NOT' ;
TRUE : 'TRUE' ;
FALSE : 'FALSE' ;
EMPTY : 'EMPTY' ;
EXISTS : 'EXISTS' ;
COMBINE : 'COMBINE' ;
TRIM : 'TRIM' ;
NEWLINE : 'NEWLINE' ;
GETAREACODE : 'GETAREACODE' ;
GETLOCALNUMBER : 'GETLOCALNUMBER' ;
GETFIRSTSEGMENT : 'GETFIRSTSEGMENT' ;
GETSEGMENTS : 'GETSEGMENTS' ;
GETFIELDS : 'GETFIELDS' ;
GETSEGMENTVALUE : 'GETSEGMENTVALUE' ;
GETFIELDVALUE : 'GETFIELDVALUE' ;
REMOVECURRENTSEGMENT : 'REMOVECURRENTSEGMENT' ;
FINDPARENTLABRESULT : 'FINDPARENTLABRESULT' ;
MEFIELD : 'MEFIELD' ;
ME : 'ME' ;
EQ : '=' ;
NEQ : '!=' | '<>' ;
LPAREN : '(' ;
RPAREN : ')' ;
COMMA : ',' ;
SEQUENCE_OF_THIS_SEGMENT : '[' SP* SEGMENT_NAME SEQ SP+ [Oo][Ff] SP+ [Tt][Hh][Ii][Ss] SP+ [Ss][Ee][Gg][Mm][Ee][Nn][Tt] SP* ']' ;
SEQUENCE_OF_THIS_GROUP : '[' SP* SEGMENT_NAME REPEAT? SEQ SP+ [Oo][Ff] SP+ [Tt][Hh][Ii][Ss] SP+ [Gg][Rr][Oo][Uu][Pp] SP* ']' ;
EACH_SEQUENCE_XPATH : '[' PATH SEGMENT_NAME EACH SEQ ']' ;
EACH_SEQUENCE : '[' SEGMENT_NAME EACH SEQ ']' ;
SEQUENCE_XPATH : '[' ( PATH SEGMENT_NAME REPEAT? | SEGMENT_NAME REPEAT ) SEQ ']' ;
SEQUENCE : '[' SP* SEGMENT_NAME SEQ SP* ']' ;
CONSTANTVALUES : '"' ~["\r\n]* '"' ;
INT : DIGIT+ ;
ID : [A-Za-z_] [A-Za-z0-9_]* ;
INTERNALFIELDFULLNAME : '{' ~[{}\r\n]+ '}' ;
WS : [ \t\r\n]+ -> skip ;

fragment SP : [ \t] ;
fragment DIGIT : [0-9] ;
fragment SEGMENT_NAME : [A-Za-z] [A-Za-z0-9] [A-Za-z0-9] ;
fragment PATH : ( [A-Za-z_] [A-Za-z0-9_]* '/' )+ ;
fragment REPEAT : '[' DIGIT+ ']' ;
fragment EACH : '[' [Ee][Aa][Cc][Hh] ']' ;
fragment SEQ : ( '-' DIGIT+ )+ ;
