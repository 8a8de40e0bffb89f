<?xml version="1.0" encoding="utf-8"?>
<!-- Renders the serialized QRDA object as a QRDA Category III document: the measure's aggregate population counts for the reporting period. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:n1="urn:hl7-org:v3" xmlns="urn:hl7-org:v3"
  xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" exclude-result-prefixes="n1">
  <xsl:output method="xml" indent="yes" omit-xml-declaration="yes"/>

  <xsl:template match="/n1:QRDA">
    <ClinicalDocument>
      <realmCode code="US"/>
      <typeId root="2.16.840.1.113883.1.3" extension="POCD_HD000040"/>
      <templateId root="2.16.840.1.113883.10.20.27.1.1"/>
      <id root="2.16.840.1.113883.19.5" extension="{concat(n1:CQMNumber, n1:documentGeneratedDatetime)}"/>
      <code code="55184-6" codeSystem="2.16.840.1.113883.6.1" codeSystemName="LOINC" displayName="Quality Reporting Document Architecture Calculated Summary Report"/>
      <title>QRDA Calculated Summary Report</title>
      <effectiveTime value="{n1:documentGeneratedDatetime}"/>
      <confidentialityCode code="N" codeSystem="2.16.840.1.113883.5.25"/>
      <languageCode code="en"/>
      <recordTarget>
        <patientRole>
          <id nullFlavor="NA"/>
        </patientRole>
      </recordTarget>
      <author>
        <time value="{n1:documentGeneratedDatetime}"/>
        <assignedAuthor>
          <id root="2.16.840.1.113883.4.6" extension="{n1:authorObj/n1:NPI}"/>
          <assignedPerson>
            <name>
              <given><xsl:value-of select="n1:authorObj/n1:fname"/></given>
              <family><xsl:value-of select="n1:authorObj/n1:lname"/></family>
            </name>
          </assignedPerson>
        </assignedAuthor>
      </author>
      <custodian>
        <assignedCustodian>
          <representedCustodianOrganization>
            <id root="2.16.840.1.113883.4.336" extension="{n1:authorObj/n1:CCN}"/>
            <name><xsl:value-of select="n1:custodianObj/n1:name"/></name>
          </representedCustodianOrganization>
        </assignedCustodian>
      </custodian>
      <legalAuthenticator>
        <time value="{n1:legalObj/n1:time}"/>
        <signatureCode code="S"/>
        <assignedEntity>
          <id root="2.16.840.1.113883.4.6" extension="{n1:authorObj/n1:NPI}"/>
          <representedOrganization>
            <name><xsl:value-of select="n1:legalObj/n1:representedOrganization_name"/></name>
          </representedOrganization>
        </assignedEntity>
      </legalAuthenticator>
      <documentationOf typeCode="DOC">
        <serviceEvent classCode="PCPR">
          <effectiveTime>
            <low value="{n1:reportingParametersObj/n1:effectiveTimeLow}"/>
            <high value="{n1:reportingParametersObj/n1:effectiveTimeHigh}"/>
          </effectiveTime>
          <performer typeCode="PRF">
            <assignedEntity>
              <id root="2.16.840.1.113883.4.6" extension="{n1:authorObj/n1:NPI}"/>
              <representedOrganization>
                <id root="2.16.840.1.113883.4.2" extension="{n1:authorObj/n1:TIN}"/>
              </representedOrganization>
            </assignedEntity>
          </performer>
        </serviceEvent>
      </documentationOf>
      <component>
        <structuredBody>
          <component>
            <section>
              <templateId root="2.16.840.1.113883.10.20.17.2.1"/>
              <templateId root="2.16.840.1.113883.10.20.27.2.2"/>
              <code code="55187-9" codeSystem="2.16.840.1.113883.6.1"/>
              <title>Reporting Parameters</title>
              <text>
                <list>
                  <item><xsl:value-of select="n1:reportingParametersObj/n1:title"/></item>
                </list>
              </text>
              <entry typeCode="DRIV">
                <act classCode="ACT" moodCode="EVN">
                  <templateId root="2.16.840.1.113883.10.20.17.3.8"/>
                  <templateId root="2.16.840.1.113883.10.20.27.3.23"/>
                  <code code="252116004" codeSystem="2.16.840.1.113883.6.96" displayName="Observation Parameters"/>
                  <effectiveTime>
                    <low value="{n1:reportingParametersObj/n1:effectiveTimeLow}"/>
                    <high value="{n1:reportingParametersObj/n1:effectiveTimeHigh}"/>
                  </effectiveTime>
                </act>
              </entry>
            </section>
          </component>
          <component>
            <section>
              <templateId root="2.16.840.1.113883.10.20.27.2.1"/>
              <code code="55186-1" codeSystem="2.16.840.1.113883.6.1"/>
              <title>Measure Section</title>
              <text>
                <table>
                  <tbody>
                    <tr>
                      <th>Measure</th>
                      <td><xsl:value-of select="n1:CQMNumber"/></td>
                    </tr>
                    <xsl:for-each select="n1:numeratorDenominatorValues/*[not(self::n1:numerator)] | n1:numeratorDenominatorValues/n1:numerator/* | n1:CQMCounts/item">
                      <tr>
                        <th><xsl:call-template name="population"/></th>
                        <td><xsl:call-template name="count"/></td>
                      </tr>
                    </xsl:for-each>
                  </tbody>
                </table>
              </text>
              <entry>
                <organizer classCode="CLUSTER" moodCode="EVN">
                  <templateId root="2.16.840.1.113883.10.20.24.3.98"/>
                  <templateId root="2.16.840.1.113883.10.20.27.3.1"/>
                  <statusCode code="completed"/>
                  <reference typeCode="REFR">
                    <externalDocument classCode="DOC" moodCode="EVN">
                      <id root="2.16.840.1.113883.4.738" extension="{n1:CQMNumber}"/>
                      <text><xsl:value-of select="n1:NQFNumber"/></text>
                    </externalDocument>
                  </reference>
                  <xsl:for-each select="n1:numeratorDenominatorValues/*[not(self::n1:numerator)] | n1:numeratorDenominatorValues/n1:numerator/* | n1:CQMCounts/item">
                    <component>
                      <observation classCode="OBS" moodCode="EVN">
                        <templateId root="2.16.840.1.113883.10.20.27.3.5"/>
                        <code code="ASSERTION" codeSystem="2.16.840.1.113883.5.4" displayName="Assertion"/>
                        <statusCode code="completed"/>
                        <value xsi:type="CD" codeSystem="2.16.840.1.113883.5.4">
                          <xsl:attribute name="code"><xsl:call-template name="population"/></xsl:attribute>
                        </value>
                        <entryRelationship typeCode="SUBJ" inversionInd="true">
                          <observation classCode="OBS" moodCode="EVN">
                            <templateId root="2.16.840.1.113883.10.20.27.3.3"/>
                            <code code="MSRAGG" codeSystem="2.16.840.1.113883.5.4" displayName="rate aggregation"/>
                            <value xsi:type="INT">
                              <xsl:attribute name="value"><xsl:call-template name="count"/></xsl:attribute>
                            </value>
                            <methodCode code="COUNT" codeSystem="2.16.840.1.113883.5.84" displayName="Count"/>
                          </observation>
                        </entryRelationship>
                      </observation>
                    </component>
                  </xsl:for-each>
                </organizer>
              </entry>
            </section>
          </component>
        </structuredBody>
      </component>
    </ClinicalDocument>
  </xsl:template>

  <!-- The population code of a count: a NumeratorDenominatorValues member, or a CQMCounts key. -->
  <xsl:template name="population">
    <xsl:variable name="n" select="local-name()"/>
    <xsl:choose>
      <xsl:when test="$n = 'initialPatientPopulationCount'">IPP</xsl:when>
      <xsl:when test="$n = 'denominator'">DENOM</xsl:when>
      <xsl:when test="parent::n1:numerator">NUMER</xsl:when>
      <xsl:when test="$n = 'exception'">DENEX</xsl:when>
      <xsl:when test="$n = 'denominatorException'">DENEXCEP</xsl:when>
      <xsl:otherwise><xsl:value-of select="normalize-space(key)"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="count">
    <xsl:choose>
      <xsl:when test="self::item"><xsl:value-of select="normalize-space(value)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="normalize-space(.)"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
