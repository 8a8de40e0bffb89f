<?xml version="1.0" encoding="utf-8"?>
<!-- Renders the serialized QRDA object as a QRDA Category I document: one patient, one measure, one reporting period and the patient's entries. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:n1="urn:hl7-org:v3" xmlns="urn:hl7-org:v3"
  xmlns:sdtc="urn:hl7-org:sdtc" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" exclude-result-prefixes="n1">
  <xsl:output method="xml" indent="yes" omit-xml-declaration="yes"/>

  <xsl:template match="/n1:QRDA">
    <ClinicalDocument>
      <realmCode code="US"/>
      <typeId root="2.16.840.1.113883.1.3" extension="POCD_HD000040"/>
      <templateId root="2.16.840.1.113883.10.20.22.1.1"/>
      <templateId root="2.16.840.1.113883.10.20.24.1.1"/>
      <templateId root="2.16.840.1.113883.10.20.24.1.2"/>
      <id root="2.16.840.1.113883.19.5" extension="{concat(n1:patientRoleObj/n1:id, n1:documentGeneratedDatetime)}"/>
      <code code="55182-0" codeSystem="2.16.840.1.113883.6.1" codeSystemName="LOINC" displayName="Quality Measure Report"/>
      <title>QRDA Incidence Report</title>
      <effectiveTime value="{n1:documentGeneratedDatetime}"/>
      <confidentialityCode code="N" codeSystem="2.16.840.1.113883.5.25"/>
      <languageCode code="en"/>
      <xsl:apply-templates select="n1:patientRoleObj"/>
      <xsl:call-template name="author"/>
      <xsl:call-template name="custodian"/>
      <xsl:call-template name="legalAuthenticator"/>
      <component>
        <structuredBody>
          <component>
            <section>
              <templateId root="2.16.840.1.113883.10.20.24.2.2"/>
              <templateId root="2.16.840.1.113883.10.20.24.2.3"/>
              <code code="55186-1" codeSystem="2.16.840.1.113883.6.1"/>
              <title>Measure Section</title>
              <text>
                <list>
                  <item><xsl:value-of select="n1:CQMNumber"/></item>
                  <item><xsl:value-of select="n1:NQFNumber"/></item>
                </list>
              </text>
              <entry>
                <organizer classCode="CLUSTER" moodCode="EVN">
                  <templateId root="2.16.840.1.113883.10.20.24.3.98"/>
                  <templateId root="2.16.840.1.113883.10.20.24.3.97"/>
                  <statusCode code="completed"/>
                  <reference typeCode="REFR">
                    <externalDocument classCode="DOC" moodCode="EVN">
                      <id root="2.16.840.1.113883.4.738" extension="{n1:CQMNumber}"/>
                      <text><xsl:value-of select="n1:NQFNumber"/></text>
                    </externalDocument>
                  </reference>
                </organizer>
              </entry>
            </section>
          </component>
          <xsl:apply-templates select="n1:reportingParametersObj"/>
          <component>
            <section>
              <templateId root="2.16.840.1.113883.10.20.17.2.4"/>
              <templateId root="2.16.840.1.113883.10.20.24.2.1"/>
              <code code="55188-7" codeSystem="2.16.840.1.113883.6.1"/>
              <title>Patient Data</title>
              <text>
                <list>
                  <xsl:for-each select="*/*[n1:text | n1:originalText | n1:Diagnosticstudyresulttext | n1:proceduretext | n1:displayName]">
                    <item><xsl:value-of select="n1:text | n1:originalText | n1:Diagnosticstudyresulttext | n1:proceduretext | n1:displayName"/></item>
                  </xsl:for-each>
                </list>
              </text>
              <xsl:apply-templates select="*/*" mode="entry"/>
            </section>
          </component>
        </structuredBody>
      </component>
    </ClinicalDocument>
  </xsl:template>

  <xsl:template match="n1:patientRoleObj">
    <recordTarget>
      <patientRole>
        <id root="2.16.840.1.113883.19.5" extension="{n1:id}"/>
        <addr use="HP">
          <streetAddressLine><xsl:value-of select="n1:streetAddressLine"/></streetAddressLine>
          <city><xsl:value-of select="n1:city"/></city>
          <state><xsl:value-of select="n1:state"/></state>
          <postalCode><xsl:value-of select="n1:postalCode"/></postalCode>
          <country><xsl:value-of select="n1:country"/></country>
        </addr>
        <telecom use="HP" value="{n1:telecom}"/>
        <patient>
          <name>
            <given><xsl:value-of select="n1:patientGivenName"/></given>
            <family><xsl:value-of select="n1:patientFamilyName"/></family>
          </name>
          <administrativeGenderCode code="{n1:administrativeGenderCode}" codeSystem="2.16.840.1.113883.5.1"/>
          <birthTime value="{n1:birthTime}"/>
          <xsl:call-template name="coded">
            <xsl:with-param name="el" select="'raceCode'"/>
            <xsl:with-param name="c" select="n1:raceCode"/>
            <xsl:with-param name="name" select="n1:raceCodeDisplayName"/>
          </xsl:call-template>
          <xsl:call-template name="coded">
            <xsl:with-param name="el" select="'ethnicGroupCode'"/>
            <xsl:with-param name="c" select="n1:ethnicGroupCode"/>
            <xsl:with-param name="name" select="n1:ethnicGroupCodeDisplayName"/>
          </xsl:call-template>
          <languageCommunication>
            <languageCode code="{n1:languageCommunication}"/>
          </languageCommunication>
        </patient>
      </patientRole>
    </recordTarget>
  </xsl:template>

  <xsl:template name="coded">
    <xsl:param name="el"/>
    <xsl:param name="c"/>
    <xsl:param name="name"/>
    <xsl:element name="{$el}">
      <xsl:choose>
        <xsl:when test="$c = 'ASKU' or $c = 'UNK'">
          <xsl:attribute name="nullFlavor"><xsl:value-of select="$c"/></xsl:attribute>
        </xsl:when>
        <xsl:otherwise>
          <xsl:attribute name="code"><xsl:value-of select="$c"/></xsl:attribute>
          <xsl:attribute name="codeSystem">2.16.840.1.113883.6.238</xsl:attribute>
          <xsl:attribute name="displayName"><xsl:value-of select="$name"/></xsl:attribute>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:element>
  </xsl:template>

  <xsl:template name="author">
    <author>
      <time value="{n1:documentGeneratedDatetime}"/>
      <assignedAuthor>
        <id root="2.16.840.1.113883.4.6" extension="{n1:authorObj/n1:NPI}"/>
        <xsl:choose>
          <xsl:when test="string(n1:authorObj/n1:fname) != '' or string(n1:authorObj/n1:lname) != ''">
            <assignedPerson>
              <name>
                <given><xsl:value-of select="n1:authorObj/n1:fname"/></given>
                <family><xsl:value-of select="n1:authorObj/n1:lname"/></family>
              </name>
            </assignedPerson>
          </xsl:when>
          <xsl:otherwise>
            <assignedAuthoringDevice>
              <softwareName><xsl:value-of select="n1:authorName"/></softwareName>
            </assignedAuthoringDevice>
          </xsl:otherwise>
        </xsl:choose>
        <representedOrganization>
          <id root="2.16.840.1.113883.4.2" extension="{n1:authorObj/n1:TIN}"/>
        </representedOrganization>
      </assignedAuthor>
    </author>
  </xsl:template>

  <xsl:template name="addr">
    <addr use="WP">
      <streetAddressLine><xsl:value-of select="n1:streetAddressLine"/></streetAddressLine>
      <city><xsl:value-of select="n1:city"/></city>
      <state><xsl:value-of select="n1:state"/></state>
      <postalCode><xsl:value-of select="n1:postalCode"/></postalCode>
      <country><xsl:value-of select="n1:country"/></country>
    </addr>
  </xsl:template>

  <xsl:template name="custodian">
    <custodian>
      <assignedCustodian>
        <representedCustodianOrganization>
          <id root="2.16.840.1.113883.4.336" extension="{n1:authorObj/n1:CCN}"/>
          <xsl:for-each select="n1:custodianObj">
            <name><xsl:value-of select="n1:name"/></name>
            <telecom use="WP" value="{n1:telecom}"/>
            <xsl:call-template name="addr"/>
          </xsl:for-each>
        </representedCustodianOrganization>
      </assignedCustodian>
    </custodian>
  </xsl:template>

  <xsl:template name="legalAuthenticator">
    <xsl:for-each select="n1:legalObj">
      <legalAuthenticator>
        <time value="{n1:time}"/>
        <signatureCode code="S"/>
        <assignedEntity>
          <id root="2.16.840.1.113883.4.6" extension="{../n1:authorObj/n1:NPI}"/>
          <xsl:call-template name="addr"/>
          <telecom use="WP" value="{n1:telecom}"/>
          <assignedPerson>
            <name>
              <given><xsl:value-of select="n1:assignedPerson_givenName"/></given>
              <family><xsl:value-of select="n1:assignedPerson_familyName"/></family>
            </name>
          </assignedPerson>
          <representedOrganization>
            <name><xsl:value-of select="n1:representedOrganization_name"/></name>
          </representedOrganization>
        </assignedEntity>
      </legalAuthenticator>
    </xsl:for-each>
  </xsl:template>

  <xsl:template match="n1:reportingParametersObj">
    <component>
      <section>
        <templateId root="2.16.840.1.113883.10.20.17.2.1"/>
        <code code="55187-9" codeSystem="2.16.840.1.113883.6.1"/>
        <title>Reporting Parameters</title>
        <text>
          <list>
            <item><xsl:value-of select="n1:title"/></item>
          </list>
        </text>
        <entry typeCode="DRIV">
          <act classCode="ACT" moodCode="EVN">
            <templateId root="2.16.840.1.113883.10.20.17.3.8"/>
            <code code="252116004" codeSystem="2.16.840.1.113883.6.96" displayName="Observation Parameters"/>
            <xsl:call-template name="time"/>
          </act>
        </entry>
      </section>
    </component>
  </xsl:template>

  <!-- Parts every entry shares. -->
  <xsl:template name="ids">
    <xsl:param name="tid"/>
    <xsl:if test="$tid != ''">
      <templateId root="{$tid}"/>
    </xsl:if>
    <id root="{n1:id}"/>
  </xsl:template>

  <xsl:template name="code">
    <xsl:param name="el" select="'code'"/>
    <xsl:param name="c"/>
    <xsl:param name="cs"/>
    <xsl:param name="vs"/>
    <xsl:param name="text"/>
    <xsl:element name="{$el}">
      <xsl:attribute name="code"><xsl:value-of select="$c"/></xsl:attribute>
      <xsl:if test="string($cs) != ''">
        <xsl:attribute name="codeSystem"><xsl:value-of select="$cs"/></xsl:attribute>
      </xsl:if>
      <xsl:if test="string($vs) != ''">
        <xsl:attribute name="sdtc:valueSet"><xsl:value-of select="$vs"/></xsl:attribute>
      </xsl:if>
      <xsl:if test="$el = 'value'">
        <xsl:attribute name="xsi:type">CD</xsl:attribute>
      </xsl:if>
      <xsl:if test="string($text) != ''">
        <originalText><xsl:value-of select="$text"/></originalText>
      </xsl:if>
    </xsl:element>
  </xsl:template>

  <xsl:template name="tail">
    <xsl:param name="text" select="n1:text"/>
    <text><xsl:value-of select="$text"/></text>
    <statusCode code="{n1:statusCode}"/>
    <xsl:call-template name="time"/>
  </xsl:template>

  <xsl:template name="time">
    <effectiveTime>
      <xsl:choose>
        <xsl:when test="string(n1:effectiveTimeLow) != ''"><low value="{n1:effectiveTimeLow}"/></xsl:when>
        <xsl:otherwise><low nullFlavor="UNK"/></xsl:otherwise>
      </xsl:choose>
      <xsl:choose>
        <xsl:when test="string(n1:effectiveTimeHigh) != ''"><high value="{n1:effectiveTimeHigh}"/></xsl:when>
        <xsl:otherwise><high nullFlavor="UNK"/></xsl:otherwise>
      </xsl:choose>
    </effectiveTime>
  </xsl:template>

  <!-- A result value: coded (CD), a string (ST), or a physical quantity (PQ). -->
  <xsl:template name="value">
    <xsl:param name="type"/>
    <xsl:param name="v"/>
    <xsl:param name="c"/>
    <xsl:param name="cs"/>
    <xsl:param name="vs"/>
    <xsl:param name="unit"/>
    <xsl:choose>
      <xsl:when test="string($type) = 'CD' or (string($type) = '' and string($c) != '')">
        <xsl:call-template name="code">
          <xsl:with-param name="el" select="'value'"/>
          <xsl:with-param name="c" select="$c"/>
          <xsl:with-param name="cs" select="$cs"/>
          <xsl:with-param name="vs" select="$vs"/>
          <xsl:with-param name="text" select="$v"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:when test="string($type) = 'ST'">
        <value xsi:type="ST"><xsl:value-of select="$v"/></value>
      </xsl:when>
      <xsl:when test="string($v) != ''">
        <value xsi:type="PQ" value="{$v}">
          <xsl:attribute name="unit">
            <xsl:choose>
              <xsl:when test="string($unit) != ''"><xsl:value-of select="$unit"/></xsl:when>
              <xsl:otherwise>1</xsl:otherwise>
            </xsl:choose>
          </xsl:attribute>
        </value>
      </xsl:when>
    </xsl:choose>
  </xsl:template>

  <!-- Entries: an observation, act, encounter or procedure coded by its own code. -->
  <xsl:template match="n1:Encounter | n1:Intervention | n1:ProviderToProviderCommunication | n1:Procedure | n1:DiagnosticStudies | n1:DiagnosticStudiesOrder | n1:PhysicalExamFinding | n1:Labresults | n1:Laborders | n1:Functionalstatus | n1:RiskCategoryAssessments | n1:Diagnosticstudyresult | n1:Observation" mode="entry">
    <xsl:variable name="n" select="local-name()"/>
    <xsl:variable name="el">
      <xsl:choose>
        <xsl:when test="$n = 'Encounter'">encounter</xsl:when>
        <xsl:when test="$n = 'Intervention' or $n = 'ProviderToProviderCommunication'">act</xsl:when>
        <xsl:when test="$n = 'Procedure'">procedure</xsl:when>
        <xsl:otherwise>observation</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="tid">
      <xsl:choose>
        <xsl:when test="$n = 'Encounter'">2.16.840.1.113883.10.20.24.3.23</xsl:when>
        <xsl:when test="$n = 'Intervention'">2.16.840.1.113883.10.20.24.3.32</xsl:when>
        <xsl:when test="$n = 'ProviderToProviderCommunication'">2.16.840.1.113883.10.20.24.3.4</xsl:when>
        <xsl:when test="$n = 'Procedure'">2.16.840.1.113883.10.20.24.3.64</xsl:when>
        <xsl:when test="$n = 'DiagnosticStudies'">2.16.840.1.113883.10.20.24.3.18</xsl:when>
        <xsl:when test="$n = 'DiagnosticStudiesOrder'">2.16.840.1.113883.10.20.24.3.17</xsl:when>
        <xsl:when test="$n = 'PhysicalExamFinding'">2.16.840.1.113883.10.20.24.3.57</xsl:when>
        <xsl:when test="$n = 'Labresults'">2.16.840.1.113883.10.20.24.3.40</xsl:when>
        <xsl:when test="$n = 'Laborders'">2.16.840.1.113883.10.20.24.3.37</xsl:when>
        <xsl:when test="$n = 'Functionalstatus'">2.16.840.1.113883.10.20.24.3.28</xsl:when>
        <xsl:when test="$n = 'RiskCategoryAssessments'">2.16.840.1.113883.10.20.24.3.69</xsl:when>
        <xsl:when test="$n = 'Diagnosticstudyresult'">2.16.840.1.113883.10.20.24.3.20</xsl:when>
      </xsl:choose>
    </xsl:variable>
    <entry>
      <xsl:element name="{$el}">
        <xsl:attribute name="classCode">
          <xsl:choose>
            <xsl:when test="$el = 'encounter'">ENC</xsl:when>
            <xsl:when test="$el = 'act'">ACT</xsl:when>
            <xsl:when test="$el = 'procedure'">PROC</xsl:when>
            <xsl:otherwise>OBS</xsl:otherwise>
          </xsl:choose>
        </xsl:attribute>
        <xsl:attribute name="moodCode">
          <xsl:choose>
            <xsl:when test="$n = 'DiagnosticStudiesOrder' or $n = 'Laborders'">RQO</xsl:when>
            <xsl:otherwise>EVN</xsl:otherwise>
          </xsl:choose>
        </xsl:attribute>
        <xsl:call-template name="ids">
          <xsl:with-param name="tid" select="$tid"/>
        </xsl:call-template>
        <xsl:call-template name="code">
          <xsl:with-param name="c" select="n1:code | n1:Code | n1:snomedCode | n1:loincCode | n1:procedurecode | n1:DiagnosticstudyresultCode | n1:value[$n = 'Observation']"/>
          <xsl:with-param name="cs">
            <xsl:choose>
              <xsl:when test="n1:snomedCode">2.16.840.1.113883.6.96</xsl:when>
              <xsl:when test="n1:loincCode">2.16.840.1.113883.6.1</xsl:when>
              <xsl:otherwise><xsl:value-of select="n1:codeSystem | n1:CodeSystem | n1:procedurecodeSystem | n1:DiagnosticstudyresultCodeSystem"/></xsl:otherwise>
            </xsl:choose>
          </xsl:with-param>
          <xsl:with-param name="vs" select="n1:valueSet[$n != 'Diagnosticstudyresult'] | n1:DiagnosticstudyresultvalueSet"/>
          <xsl:with-param name="text" select="n1:originalText"/>
        </xsl:call-template>
        <xsl:call-template name="tail">
          <xsl:with-param name="text" select="n1:text | n1:originalText | n1:Diagnosticstudyresulttext"/>
        </xsl:call-template>
        <xsl:if test="$n != 'Observation'">
          <xsl:call-template name="value">
            <xsl:with-param name="type" select="n1:valuetype"/>
            <xsl:with-param name="v" select="n1:value | n1:valuetext | n1:resulttext"/>
            <xsl:with-param name="c" select="n1:valueCode | n1:valuecode | n1:resultcode"/>
            <xsl:with-param name="cs" select="n1:valueCodeSystem | n1:valuecodeSystem | n1:resultcodeSystem"/>
            <xsl:with-param name="vs" select="n1:valueValueset | n1:valueValueSet | n1:resultvalueSet | n1:valueSet[$n = 'Diagnosticstudyresult']"/>
            <xsl:with-param name="unit" select="n1:unit"/>
          </xsl:call-template>
        </xsl:if>
        <xsl:if test="n1:time">
          <author>
            <time value="{n1:time}"/>
            <assignedAuthor>
              <id nullFlavor="NA"/>
            </assignedAuthor>
          </author>
        </xsl:if>
        <xsl:if test="string(n1:rejectedreasoncode) != ''">
          <entryRelationship typeCode="RSON">
            <observation classCode="OBS" moodCode="EVN">
              <templateId root="2.16.840.1.113883.10.20.24.3.88"/>
              <code code="77301-0" codeSystem="2.16.840.1.113883.6.1" displayName="reason"/>
              <xsl:call-template name="code">
                <xsl:with-param name="el" select="'value'"/>
                <xsl:with-param name="c" select="n1:rejectedreasoncode"/>
                <xsl:with-param name="cs" select="n1:rejectedreasoncodeSystem"/>
              </xsl:call-template>
            </observation>
          </entryRelationship>
        </xsl:if>
      </xsl:element>
    </entry>
  </xsl:template>

  <!-- Entries whose code is the observation's value. -->
  <xsl:template match="n1:ProblemObservation | n1:PatientCharacteristic | n1:PatientCharacteristicPayer" mode="entry">
    <xsl:variable name="n" select="local-name()"/>
    <entry>
      <observation classCode="OBS" moodCode="EVN">
        <xsl:choose>
          <xsl:when test="$n = 'ProblemObservation'">
            <xsl:call-template name="ids">
              <xsl:with-param name="tid" select="'2.16.840.1.113883.10.20.24.3.11'"/>
            </xsl:call-template>
            <code code="282291009" codeSystem="2.16.840.1.113883.6.96" displayName="diagnosis"/>
          </xsl:when>
          <xsl:when test="$n = 'PatientCharacteristic'">
            <xsl:call-template name="ids">
              <xsl:with-param name="tid" select="'2.16.840.1.113883.10.20.24.3.103'"/>
            </xsl:call-template>
            <code code="ASSERTION" codeSystem="2.16.840.1.113883.5.4"/>
          </xsl:when>
          <xsl:otherwise>
            <xsl:call-template name="ids">
              <xsl:with-param name="tid" select="'2.16.840.1.113883.10.20.24.3.55'"/>
            </xsl:call-template>
            <code code="48768-6" codeSystem="2.16.840.1.113883.6.1" displayName="Payment source"/>
          </xsl:otherwise>
        </xsl:choose>
        <xsl:call-template name="tail">
          <xsl:with-param name="text" select="n1:text | n1:displayName"/>
        </xsl:call-template>
        <xsl:call-template name="code">
          <xsl:with-param name="el" select="'value'"/>
          <xsl:with-param name="c" select="n1:Code | n1:snomedCode"/>
          <xsl:with-param name="cs">
            <xsl:choose>
              <xsl:when test="n1:CodeSystem"><xsl:value-of select="n1:CodeSystem"/></xsl:when>
              <xsl:otherwise>2.16.840.1.113883.6.96</xsl:otherwise>
            </xsl:choose>
          </xsl:with-param>
          <xsl:with-param name="vs" select="n1:valueSet"/>
        </xsl:call-template>
        <xsl:if test="string(n1:displayNameActiveStatus) != ''">
          <entryRelationship typeCode="REFR">
            <observation classCode="OBS" moodCode="EVN">
              <templateId root="2.16.840.1.113883.10.20.24.3.94"/>
              <code code="33999-4" codeSystem="2.16.840.1.113883.6.1" displayName="status"/>
              <statusCode code="completed"/>
              <value xsi:type="CD" code="55561003" codeSystem="2.16.840.1.113883.6.96" displayName="{n1:displayNameActiveStatus}"/>
            </observation>
          </entryRelationship>
        </xsl:if>
      </observation>
    </entry>
  </xsl:template>

  <!-- Medications: the code goes on the product. -->
  <xsl:template match="n1:MedicationOrder | n1:MedicationAdministered | n1:MedicationActive | n1:MedicationDispensed" mode="entry">
    <xsl:variable name="n" select="local-name()"/>
    <xsl:variable name="product">
      <manufacturedProduct classCode="MANU">
        <templateId root="2.16.840.1.113883.10.20.22.4.23"/>
        <manufacturedMaterial>
          <xsl:call-template name="code">
            <xsl:with-param name="c" select="n1:code"/>
            <xsl:with-param name="cs" select="n1:codeSystem"/>
            <xsl:with-param name="vs" select="n1:valueSet"/>
          </xsl:call-template>
        </manufacturedMaterial>
      </manufacturedProduct>
    </xsl:variable>
    <entry>
      <xsl:choose>
        <xsl:when test="$n = 'MedicationDispensed'">
          <supply classCode="SPLY" moodCode="EVN">
            <xsl:call-template name="ids">
              <xsl:with-param name="tid" select="'2.16.840.1.113883.10.20.24.3.45'"/>
            </xsl:call-template>
            <xsl:call-template name="tail"/>
            <product>
              <xsl:copy-of select="$product"/>
            </product>
          </supply>
        </xsl:when>
        <xsl:otherwise>
          <substanceAdministration classCode="SBADM">
            <xsl:attribute name="moodCode">
              <xsl:choose>
                <xsl:when test="$n = 'MedicationOrder'">RQO</xsl:when>
                <xsl:otherwise>EVN</xsl:otherwise>
              </xsl:choose>
            </xsl:attribute>
            <xsl:call-template name="ids">
              <xsl:with-param name="tid">
                <xsl:choose>
                  <xsl:when test="$n = 'MedicationOrder'">2.16.840.1.113883.10.20.24.3.47</xsl:when>
                  <xsl:when test="$n = 'MedicationAdministered'">2.16.840.1.113883.10.20.24.3.42</xsl:when>
                  <xsl:otherwise>2.16.840.1.113883.10.20.24.3.41</xsl:otherwise>
                </xsl:choose>
              </xsl:with-param>
            </xsl:call-template>
            <xsl:call-template name="tail"/>
            <consumable>
              <xsl:copy-of select="$product"/>
            </consumable>
          </substanceAdministration>
        </xsl:otherwise>
      </xsl:choose>
    </entry>
  </xsl:template>

  <!-- A procedure with its result. -->
  <xsl:template match="n1:Procedureresults" mode="entry">
    <entry>
      <procedure classCode="PROC" moodCode="EVN">
        <xsl:call-template name="ids">
          <xsl:with-param name="tid" select="'2.16.840.1.113883.10.20.24.3.66'"/>
        </xsl:call-template>
        <xsl:call-template name="code">
          <xsl:with-param name="c" select="n1:procedurecode"/>
          <xsl:with-param name="cs" select="n1:procedurecodeSystem"/>
          <xsl:with-param name="vs" select="n1:procedurevalueSet"/>
        </xsl:call-template>
        <xsl:call-template name="tail">
          <xsl:with-param name="text" select="n1:proceduretext"/>
        </xsl:call-template>
        <entryRelationship typeCode="REFR">
          <observation classCode="OBS" moodCode="EVN">
            <templateId root="2.16.840.1.113883.10.20.24.3.87"/>
            <code code="{n1:procedurecode}" codeSystem="{n1:procedurecodeSystem}"/>
            <statusCode code="completed"/>
            <xsl:call-template name="code">
              <xsl:with-param name="el" select="'value'"/>
              <xsl:with-param name="c" select="n1:procedureresultcode"/>
              <xsl:with-param name="cs" select="n1:procedureresultcodeSystem"/>
              <xsl:with-param name="vs" select="n1:procedureresultvalueSet"/>
              <xsl:with-param name="text" select="n1:procedureresulttext"/>
            </xsl:call-template>
          </observation>
        </entryRelationship>
      </procedure>
    </entry>
  </xsl:template>

  <xsl:template match="*" mode="entry"/>
</xsl:stylesheet>
