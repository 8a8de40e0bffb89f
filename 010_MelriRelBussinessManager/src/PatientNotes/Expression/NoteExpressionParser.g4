// Note template language, parser (see NoteExpressionLexer.g4 for the marker text). Generated into
// NoteExpressionParser.cs by the ANTLR 4 C# target (Antlr4.CodeGenerator 4.6.6) with -listener -visitor, so that
// the contexts dispatch to the listener and visitor files shipped with the first commit; the copies the tool
// writes again are not kept (they declare the same methods, plus unused ones for the body and history rules).
// Every scope holds statements; family history and care plan scopes (which nest condition, goal, health
// concern and treatment scopes) label their bodies apart from the other scopes' MultiAssignOrGetFieldValue.
parser grammar NoteExpressionParser;

options { tokenVocab=NoteExpressionLexer; }

program : statements EOF ;

statements : ( scope | if_statement | assignOrGetFieldValue | historyAllToday )* ;

scope
    : insertVital
    | insertAllVital
    | newVital
    | insertAllergy
    | insertAllAllergy
    | newAllergy
    | insertTextLab
    | insertAllTextLab
    | newTextLab
    | insertSocialHistory
    | insertAllSocialHistory
    | newSocialHistory
    | insertSmoking
    | insertAllSmoking
    | newSmoking
    | insertDrugUse
    | insertAllDrugUse
    | newDrugUse
    | insertAlcoholUse
    | insertAllAlcoholUse
    | newAlcoholUse
    | insertDiet
    | insertAllDiet
    | newDiet
    | insertExercise
    | insertAllExercise
    | newExercise
    | insertPastIllness
    | insertAllPastIllness
    | newPastIllness
    | insertPastSurgery
    | insertAllPastSurgery
    | newPastSurgery
    | insertOrder
    | insertAllOrder
    | newOrder
    | insertCC
    | insertAllCC
    | newCC
    | insertHPI
    | insertAllHPI
    | newHPI
    | insertPositiveROS
    | insertAllPositiveROS
    | newPositiveROS
    | insertNegativeROS
    | insertAllNegativeROS
    | newNegativeROS
    | insertOtherROS
    | insertAllOtherROS
    | newOtherROS
    | insertLab
    | insertAllLab
    | newLab
    | insertImmunization
    | insertAllImmunization
    | newImmunization
    | insertProblem
    | insertAllProblem
    | newProblem
    | insertMedication
    | insertAllMedication
    | newMedication
    | insertFamilyHistory
    | insertAllFamilyHistory
    | newFamilyHistory
    | insertCondition
    | insertAllCondition
    | newCondition
    | insertCarePlanInstruction
    | insertAllCarePlanInstruction
    | newCarePlanInstruction
    | insertCarePlanProvider
    | insertAllCarePlanProvider
    | newCarePlanProvider
    | insertCarePlanReferral
    | insertAllCarePlanReferral
    | newCarePlanReferral
    | insertCarePlan
    | insertAllCarePlan
    | newCarePlan
    | insertGoal
    | insertAllGoal
    | newGoal
    | insertHealthConcern
    | insertAllHealthConcern
    | newHealthConcern
    | insertTreatment
    | insertAllTreatment
    | newTreatment
    | insertClinicalAssessment
    | insertAllClinicalAssessment
    | newClinicalAssessment
    | insertClinicalEncounter
    | insertAllClinicalEncounter
    | newClinicalEncounter
    | insertPractice
    | insertAmendment
    | insertAllAmendment
    | newAmendment
    | insertTeleHealth
    | insertAllTeleHealth
    | newTeleHealth
    | insertNextPendingSchedule
    | insertCustomTab
    | insertAllCustomTab
    | newCustomTab
    ;

insertVital : START_INSERT_VITAL scopeBody END_INSERT_VITAL ;
insertAllVital : START_INSERT_ALLVITAL scopeBody END_INSERT_ALLVITAL ;
newVital : START_NEW_VITAL scopeBody END_NEW_VITAL ;
insertAllergy : START_INSERT_ALLERGY scopeBody END_INSERT_ALLERGY ;
insertAllAllergy : START_INSERT_ALLALLERGY scopeBody END_INSERT_ALLALLERGY ;
newAllergy : START_NEW_ALLERGY scopeBody END_NEW_ALLERGY ;
insertTextLab : START_INSERT_TEXTLAB scopeBody END_INSERT_TEXTLAB ;
insertAllTextLab : START_INSERT_ALLTEXTLAB scopeBody END_INSERT_ALLTEXTLAB ;
newTextLab : START_NEW_TEXTLAB scopeBody END_NEW_TEXTLAB ;
insertSocialHistory : START_INSERT_SOCIALHISTORY scopeBody END_INSERT_SOCIALHISTORY ;
insertAllSocialHistory : START_INSERT_ALLSOCIALHISTORY scopeBody END_INSERT_ALLSOCIALHISTORY ;
newSocialHistory : START_NEW_SOCIALHISTORY scopeBody END_NEW_SOCIALHISTORY ;
insertSmoking : START_INSERT_SMOKING scopeBody END_INSERT_SMOKING ;
insertAllSmoking : START_INSERT_ALLSMOKING scopeBody END_INSERT_ALLSMOKING ;
newSmoking : START_NEW_SMOKING scopeBody END_NEW_SMOKING ;
insertDrugUse : START_INSERT_DRUGUSE scopeBody END_INSERT_DRUGUSE ;
insertAllDrugUse : START_INSERT_ALLDRUGUSE scopeBody END_INSERT_ALLDRUGUSE ;
newDrugUse : START_NEW_DRUGUSE scopeBody END_NEW_DRUGUSE ;
insertAlcoholUse : START_INSERT_ALCOHOLUSE scopeBody END_INSERT_ALCOHOLUSE ;
insertAllAlcoholUse : START_INSERT_ALLALCOHOLUSE scopeBody END_INSERT_ALLALCOHOLUSE ;
newAlcoholUse : START_NEW_ALCOHOLUSE scopeBody END_NEW_ALCOHOLUSE ;
insertDiet : START_INSERT_DIET scopeBody END_INSERT_DIET ;
insertAllDiet : START_INSERT_ALLDIET scopeBody END_INSERT_ALLDIET ;
newDiet : START_NEW_DIET scopeBody END_NEW_DIET ;
insertExercise : START_INSERT_EXERCISE scopeBody END_INSERT_EXERCISE ;
insertAllExercise : START_INSERT_ALLEXERCISE scopeBody END_INSERT_ALLEXERCISE ;
newExercise : START_NEW_EXERCISE scopeBody END_NEW_EXERCISE ;
insertPastIllness : START_INSERT_PASTILLNESS scopeBody END_INSERT_PASTILLNESS ;
insertAllPastIllness : START_INSERT_ALLPASTILLNESS scopeBody END_INSERT_ALLPASTILLNESS ;
newPastIllness : START_NEW_PASTILLNESS scopeBody END_NEW_PASTILLNESS ;
insertPastSurgery : START_INSERT_PASTSURGERY scopeBody END_INSERT_PASTSURGERY ;
insertAllPastSurgery : START_INSERT_ALLPASTSURGERY scopeBody END_INSERT_ALLPASTSURGERY ;
newPastSurgery : START_NEW_PASTSURGERY scopeBody END_NEW_PASTSURGERY ;
insertOrder : START_INSERT_ORDER scopeBody END_INSERT_ORDER ;
insertAllOrder : START_INSERT_ALLORDER scopeBody END_INSERT_ALLORDER ;
newOrder : START_NEW_ORDER scopeBody END_NEW_ORDER ;
insertCC : START_INSERT_CC scopeBody END_INSERT_CC ;
insertAllCC : START_INSERT_ALLCC scopeBody END_INSERT_ALLCC ;
newCC : START_NEW_CC scopeBody END_NEW_CC ;
insertHPI : START_INSERT_HPI scopeBody END_INSERT_HPI ;
insertAllHPI : START_INSERT_ALLHPI scopeBody END_INSERT_ALLHPI ;
newHPI : START_NEW_HPI scopeBody END_NEW_HPI ;
insertPositiveROS : START_INSERT_POSITIVEROS scopeBody END_INSERT_POSITIVEROS ;
insertAllPositiveROS : START_INSERT_ALLPOSITIVEROS scopeBody END_INSERT_ALLPOSITIVEROS ;
newPositiveROS : START_NEW_POSITIVEROS scopeBody END_NEW_POSITIVEROS ;
insertNegativeROS : START_INSERT_NEGATIVEROS scopeBody END_INSERT_NEGATIVEROS ;
insertAllNegativeROS : START_INSERT_ALLNEGATIVEROS scopeBody END_INSERT_ALLNEGATIVEROS ;
newNegativeROS : START_NEW_NEGATIVEROS scopeBody END_NEW_NEGATIVEROS ;
insertOtherROS : START_INSERT_OTHERROS scopeBody END_INSERT_OTHERROS ;
insertAllOtherROS : START_INSERT_ALLOTHERROS scopeBody END_INSERT_ALLOTHERROS ;
newOtherROS : START_NEW_OTHERROS scopeBody END_NEW_OTHERROS ;
insertLab : START_INSERT_LAB scopeBody END_INSERT_LAB ;
insertAllLab : START_INSERT_ALLLAB scopeBody END_INSERT_ALLLAB ;
newLab : START_NEW_LAB scopeBody END_NEW_LAB ;
insertImmunization : START_INSERT_IMMUNIZATION scopeBody END_INSERT_IMMUNIZATION ;
insertAllImmunization : START_INSERT_ALLIMMUNIZATION scopeBody END_INSERT_ALLIMMUNIZATION ;
newImmunization : START_NEW_IMMUNIZATION scopeBody END_NEW_IMMUNIZATION ;
insertProblem : START_INSERT_PROBLEM scopeBody END_INSERT_PROBLEM ;
insertAllProblem : START_INSERT_ALLPROBLEM scopeBody END_INSERT_ALLPROBLEM ;
newProblem : START_NEW_PROBLEM scopeBody END_NEW_PROBLEM ;
insertMedication : START_INSERT_MEDICATION scopeBody END_INSERT_MEDICATION ;
insertAllMedication : START_INSERT_ALLMEDICATION scopeBody END_INSERT_ALLMEDICATION ;
newMedication : START_NEW_MEDICATION scopeBody END_NEW_MEDICATION ;
insertFamilyHistory : START_INSERT_FAMILYHISTORY familyHistoryInsertBody END_INSERT_FAMILYHISTORY ;
insertAllFamilyHistory : START_INSERT_ALLFAMILYHISTORY familyHistoryInsertBody END_INSERT_ALLFAMILYHISTORY ;
newFamilyHistory : START_NEW_FAMILYHISTORY familyHistoryNewBody END_NEW_FAMILYHISTORY ;
insertCondition : START_INSERT_CONDITION scopeBody END_INSERT_CONDITION ;
insertAllCondition : START_INSERT_ALLCONDITION scopeBody END_INSERT_ALLCONDITION ;
newCondition : START_NEW_CONDITION scopeBody END_NEW_CONDITION ;
insertCarePlanInstruction : START_INSERT_CARE_PLAN_INSTRUCTION scopeBody END_INSERT_CARE_PLAN_INSTRUCTION ;
insertAllCarePlanInstruction : START_INSERT_ALLCARE_PLAN_INSTRUCTION scopeBody END_INSERT_ALLCARE_PLAN_INSTRUCTION ;
newCarePlanInstruction : START_NEW_CARE_PLAN_INSTRUCTION scopeBody END_NEW_CARE_PLAN_INSTRUCTION ;
insertCarePlanProvider : START_INSERT_CARE_PLAN_PROVIDER scopeBody END_INSERT_CARE_PLAN_PROVIDER ;
insertAllCarePlanProvider : START_INSERT_ALLCARE_PLAN_PROVIDER scopeBody END_INSERT_ALLCARE_PLAN_PROVIDER ;
newCarePlanProvider : START_NEW_CARE_PLAN_PROVIDER scopeBody END_NEW_CARE_PLAN_PROVIDER ;
insertCarePlanReferral : START_INSERT_CARE_PLAN_REFERRAL scopeBody END_INSERT_CARE_PLAN_REFERRAL ;
insertAllCarePlanReferral : START_INSERT_ALLCARE_PLAN_REFERRAL scopeBody END_INSERT_ALLCARE_PLAN_REFERRAL ;
newCarePlanReferral : START_NEW_CARE_PLAN_REFERRAL scopeBody END_NEW_CARE_PLAN_REFERRAL ;
insertCarePlan : START_INSERT_CARE_PLAN carePlanInsertBody END_INSERT_CARE_PLAN ;
insertAllCarePlan : START_INSERT_ALLCARE_PLAN carePlanInsertBody END_INSERT_ALLCARE_PLAN ;
newCarePlan : START_NEW_CARE_PLAN carePlanNewBody END_NEW_CARE_PLAN ;
insertGoal : START_INSERT_GOAL scopeBody END_INSERT_GOAL ;
insertAllGoal : START_INSERT_ALLGOAL scopeBody END_INSERT_ALLGOAL ;
newGoal : START_NEW_GOAL scopeBody END_NEW_GOAL ;
insertHealthConcern : START_INSERT_HEALTHCONCERN scopeBody END_INSERT_HEALTHCONCERN ;
insertAllHealthConcern : START_INSERT_ALLHEALTHCONCERN scopeBody END_INSERT_ALLHEALTHCONCERN ;
newHealthConcern : START_NEW_HEALTHCONCERN scopeBody END_NEW_HEALTHCONCERN ;
insertTreatment : START_INSERT_TREATMENT scopeBody END_INSERT_TREATMENT ;
insertAllTreatment : START_INSERT_ALLTREATMENT scopeBody END_INSERT_ALLTREATMENT ;
newTreatment : START_NEW_TREATMENT scopeBody END_NEW_TREATMENT ;
insertClinicalAssessment : START_INSERT_CLINICAL_ASSESSMENT scopeBody END_INSERT_CLINICAL_ASSESSMENT ;
insertAllClinicalAssessment : START_INSERT_ALLCLINICAL_ASSESSMENT scopeBody END_INSERT_ALLCLINICAL_ASSESSMENT ;
newClinicalAssessment : START_NEW_CLINICAL_ASSESSMENT scopeBody END_NEW_CLINICAL_ASSESSMENT ;
insertClinicalEncounter : START_INSERT_CLINICAL_ENCOUNTER scopeBody END_INSERT_CLINICAL_ENCOUNTER ;
insertAllClinicalEncounter : START_INSERT_ALLCLINICAL_ENCOUNTER scopeBody END_INSERT_ALLCLINICAL_ENCOUNTER ;
newClinicalEncounter : START_NEW_CLINICAL_ENCOUNTER scopeBody END_NEW_CLINICAL_ENCOUNTER ;
insertPractice : START_INSERT_PRACTICE scopeBody END_INSERT_PRACTICE ;
insertAmendment : START_INSERT_AMENDMENT scopeBody END_INSERT_AMENDMENT ;
insertAllAmendment : START_INSERT_ALLAMENDMENT scopeBody END_INSERT_ALLAMENDMENT ;
newAmendment : START_NEW_AMENDMENT scopeBody END_NEW_AMENDMENT ;
insertTeleHealth : START_INSERT_TELEHEALTH scopeBody END_INSERT_TELEHEALTH ;
insertAllTeleHealth : START_INSERT_ALLTELEHEALTH scopeBody END_INSERT_ALLTELEHEALTH ;
newTeleHealth : START_NEW_TELEHEALTH scopeBody END_NEW_TELEHEALTH ;
insertNextPendingSchedule : START_INSERT_NEXTPENDINGSCHEDULE scopeBody END_INSERT_NEXTPENDINGSCHEDULE ;
insertCustomTab : START_INSERT_CUSTOMTAB scopeBody END_INSERT_CUSTOMTAB ;
insertAllCustomTab : START_INSERT_ALLCUSTOMTAB scopeBody END_INSERT_ALLCUSTOMTAB ;
newCustomTab : START_NEW_CUSTOMTAB scopeBody END_NEW_CUSTOMTAB ;

scopeBody : statements # MultiAssignOrGetFieldValue ;
familyHistoryInsertBody : statements # FamilyHistoryInsertAssignmentOrGetFieldValue ;
familyHistoryNewBody : statements # FamilyHistoryNewAssignmentOrGetFieldValue ;
carePlanInsertBody : statements # FamilyCarePlanInsertAssignmentOrGetFieldValue ;
carePlanNewBody : statements # FamilyCarePlanNewAssignmentOrGetFieldValue ;

historyAllToday
    : ( VITAL_ALL | VITAL_TODAY ) # VitalAllTodayAuto
    | ( CURRENTMEDICATION_ALL | CURRENTMEDICATION_TODAY ) # CurrentMedicationAllTodayAuto
    | ( HISTORICALMEDICATION_ALL | HISTORICALMEDICATION_TODAY ) # HistoricalMedicationAllTodayAuto
    | ( INEFFECTIVEMEDICATION_ALL | INEFFECTIVEMEDICATION_TODAY ) # IneffectiveMedicationAllTodayAuto
    | ( REFILLHISTORYMEDICATION_ALL | REFILLHISTORYMEDICATION_TODAY ) # RefillMedicationAllTodayAuto
    | ( ALLERGY_ALL | ALLERGY_TODAY ) # AllergyAllTodayAuto
    | ( CHIEF_COMPLAINT_ALL | CHIEF_COMPLAINT_TODAY ) # ChiefComplaintAllTodayAuto
    | ( FAMILY_HISTORY_ALL | FAMILY_HISTORY_TODAY ) # FamilyHistoryAllTodayAuto
    | ( ORDER_ALL | ORDER_TODAY ) # OrderAllTodayAuto
    | ( TEXT_LAB_RESULTALL | TEXT_LAB_RESULT_TODAY ) # TextLabAllTodayAuto
    | ( LAB_RESULT_ALL | LAB_RESULT_TODAY ) # LabAllTodayAuto
    | ( CLINICALASSESSMENT_ALL | CLINICALASSESSMENT_TODAY ) # AssessmentAllTodayAuto
    | ( ACTIVEPROBLEM_ALL | ACTIVEPROBLEM_TODAY ) # ActiveProblemAllTodayAuto
    | ( OTHER_DIAGNOSISPROBLEM_ALL | OTHER_DIAGNOSISPROBLEM_TODAY ) # OtherDiagnosisProblemAllTodayAuto
    | ( PROCEDUREPROBLEM_ALL | PROCEDUREPROBLEM_TODAY ) # ProcedurePoblemAllTodayAuto
    | ( HOSPITALIZATIONPROBLEM_ALL | HOSPITALIZATIONPROBLEM_TODAY ) # HospitalizationAllTodayAuto
    | ( RESOLVEDPROBLEM_ALL | RESOLVEDPROBLEM_TODAY ) # ResolvedProblemAllTodayAuto
    | ( RISKSPROBLEM_ALL | RISKSPROBLEM_TODAY ) # RisksProblemAllTodayAuto
    | ( DIET_ALL | DIET_TODAY ) # DietAllTodayAuto
    | ( DRUG_USE_ALL | DRUG_USE_TODAY ) # DrugUseAllTodayAuto
    | ( ALCOHOL_USE_ALL | ALCOHOL_USE_TODAY ) # AlcoholUseAllTodayAuto
    | ( TOBACCO_USE_ALL | TOBACCO_USE_TODAY ) # TobaccoUseAllTodayAuto
    | ( EXERCISE_ALL | EXERCISE_TODAY ) # ExerciseAllTodayAuto
    | ( PAST_ILLNESS_ALL | PAST_ILLNESS_TODAY ) # PastIllnessAllTodayAuto
    | ( PAST_SURGERY_ALL | PAST_SURGERY_TODAY ) # PastSurgeryAllTodayAuto
    | ( CURRENTIMMUNIZATION_ALL | CURRENTIMMUNIZATION_TODAY ) # CurrentImmunizationAllTodayAuto
    | ( HISTORICALIMMUNIZATION_ALL | HISTORICALIMMUNIZATION_TODAY ) # HistoricalImmunizationAllTodayAuto
    | ( TELEHEALTH_ALL | TELEHEALTH_TODAY ) # TeleHealthAllTodayAuto
    | ( CAREPLAN_ALL | CAREPLAN_TODAY ) # CarePlanAllTodayAuto
    | ( CAREPLANINSTRUCTION_ALL | CAREPLANINSTRUCTION_TODAY ) # CarePlanInstructionAllTodayAuto
    | ( CAREPLANPROVIDER_ALL | CAREPLANPROVIDER_TODAY ) # CarePlanProviderAllTodayAuto
    | ( CAREPLANREFERRAL_ALL | CAREPLANREFERRAL_TODAY ) # CarePlanReferralAllTodayAuto
    | ( CAREPLANEDUCATION_ALL | CAREPLANEDUCATION_TODAY ) # CarePlanEducationAllTodayAuto
    ;

assignOrGetFieldValue : fieldAssignment | getFieldValue ;

fieldAssignment : ASSIGNMENT # Assignment ;

getFieldValue : GET_FIELD_VALUE ;

if_statement : IF boolean_expr THEN statements ( ELSE statements )? ENDIF ;

boolean_expr
    : boolean_expr AND boolean_expr # AndExpression
    | boolean_expr OR boolean_expr # OrExpression
    | real_expr # Eq_expr
    ;

real_expr : value ( EQUALS | NOTEQUALS ) value ;

value : getFieldValue | CONSTANTVALUE_WITH_QUOTE ;
