<?xml version="1.0" encoding="UTF-8"?>
<!-- Plain view of a UBL-TR invoice: header, parties, lines, taxes and totals. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
  xmlns:inv="urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"
  xmlns:cac="urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"
  xmlns:cbc="urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"
  exclude-result-prefixes="inv cac cbc">
  <xsl:output method="html" encoding="UTF-8" indent="yes"/>
  <xsl:decimal-format name="tr" decimal-separator="," grouping-separator="."/>

  <xsl:template match="/inv:Invoice">
    <html>
      <head><meta http-equiv="Content-Type" content="text/html; charset=UTF-8"/><title>e-Fatura <xsl:value-of select="cbc:ID"/></title></head>
      <body>
        <xsl:apply-templates select="cac:AccountingSupplierParty/cac:Party"/>
        <h2>e-FATURA</h2>
        <table border="1" cellspacing="0" cellpadding="3">
          <tr><th align="left">Senaryo</th><td><xsl:value-of select="cbc:ProfileID"/></td></tr>
          <tr><th align="left">Fatura Tipi</th><td><xsl:value-of select="cbc:InvoiceTypeCode"/></td></tr>
          <tr><th align="left">Fatura No</th><td><xsl:value-of select="cbc:ID"/></td></tr>
          <tr><th align="left">Fatura Tarihi</th><td><xsl:value-of select="cbc:IssueDate"/></td></tr>
          <xsl:for-each select="cac:OrderReference">
            <tr><th align="left">Sipariş No</th><td><xsl:value-of select="cbc:ID"/> (<xsl:value-of select="cbc:IssueDate"/>)</td></tr>
          </xsl:for-each>
          <xsl:for-each select="cac:DespatchDocumentReference">
            <tr><th align="left">İrsaliye No</th><td><xsl:value-of select="cbc:ID"/> (<xsl:value-of select="cbc:IssueDate"/>)</td></tr>
          </xsl:for-each>
          <xsl:for-each select="cac:PricingExchangeRate">
            <tr><th align="left">Döviz Kuru</th><td><xsl:value-of select="cbc:SourceCurrencyCode"/> = <xsl:value-of select="cbc:CalculationRate"/> TRY</td></tr>
          </xsl:for-each>
          <tr><th align="left">ETTN</th><td><xsl:value-of select="cbc:UUID"/></td></tr>
        </table>
        <h3>SAYIN</h3>
        <xsl:apply-templates select="cac:AccountingCustomerParty/cac:Party"/>
        <h3>Mal / Hizmet</h3>
        <table border="1" cellspacing="0" cellpadding="3">
          <tr><th>Sıra No</th><th>Mal Hizmet</th><th>Miktar</th><th>Birim Fiyat</th><th>KDV Oranı</th><th>KDV Tutarı</th><th>Mal Hizmet Tutarı</th></tr>
          <xsl:for-each select="cac:InvoiceLine">
            <tr>
              <td><xsl:value-of select="cbc:ID"/></td>
              <td><xsl:value-of select="cac:Item/cbc:Name"/></td>
              <td align="right"><xsl:value-of select="format-number(cbc:InvoicedQuantity, '#.##0,###', 'tr')"/>&#160;<xsl:value-of select="cbc:InvoicedQuantity/@unitCode"/></td>
              <td align="right"><xsl:apply-templates select="cac:Price/cbc:PriceAmount"/></td>
              <td align="right">%<xsl:value-of select="cac:TaxTotal/cac:TaxSubtotal/cbc:Percent"/></td>
              <td align="right"><xsl:apply-templates select="cac:TaxTotal/cbc:TaxAmount"/></td>
              <td align="right"><xsl:apply-templates select="cbc:LineExtensionAmount"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <h3>Toplamlar</h3>
        <table border="1" cellspacing="0" cellpadding="3">
          <tr><th align="left">Mal Hizmet Toplam Tutarı</th><td align="right"><xsl:apply-templates select="cac:LegalMonetaryTotal/cbc:LineExtensionAmount"/></td></tr>
          <tr><th align="left">Toplam İskonto</th><td align="right"><xsl:apply-templates select="cac:LegalMonetaryTotal/cbc:AllowanceTotalAmount"/></td></tr>
          <xsl:for-each select="cac:TaxTotal/cac:TaxSubtotal">
            <tr><th align="left">Hesaplanan <xsl:value-of select="cac:TaxCategory/cac:TaxScheme/cbc:Name"/> (%<xsl:value-of select="cbc:Percent"/>)</th><td align="right"><xsl:apply-templates select="cbc:TaxAmount"/></td></tr>
          </xsl:for-each>
          <xsl:for-each select="cac:WithholdingTaxTotal/cac:TaxSubtotal">
            <tr><th align="left"><xsl:value-of select="cac:TaxCategory/cac:TaxScheme/cbc:Name"/> (%<xsl:value-of select="cbc:Percent"/>)</th><td align="right"><xsl:apply-templates select="cbc:TaxAmount"/></td></tr>
          </xsl:for-each>
          <tr><th align="left">Vergiler Dahil Toplam Tutar</th><td align="right"><xsl:apply-templates select="cac:LegalMonetaryTotal/cbc:TaxInclusiveAmount"/></td></tr>
          <tr><th align="left">Ödenecek Tutar</th><td align="right"><xsl:apply-templates select="cac:LegalMonetaryTotal/cbc:PayableAmount"/></td></tr>
        </table>
        <xsl:for-each select="cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:TaxExemptionReason">
          <p>KDV Muafiyet Sebebi: <xsl:value-of select="."/></p>
        </xsl:for-each>
        <xsl:for-each select="cbc:Note">
          <p>Not: <xsl:value-of select="."/></p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="cac:Party | cac:AgentParty">
    <table border="0" cellpadding="1">
      <tr><td><b><xsl:value-of select="cac:PartyName/cbc:Name"/></b></td></tr>
      <xsl:for-each select="cac:PostalAddress">
        <tr><td><xsl:value-of select="cbc:StreetName"/>&#160;<xsl:value-of select="cbc:BuildingName"/>&#160;<xsl:value-of select="cbc:BuildingNumber"/>&#160;<xsl:value-of select="cbc:Room"/></td></tr>
        <tr><td><xsl:value-of select="cbc:PostalZone"/>&#160;<xsl:value-of select="cbc:CitySubdivisionName"/> / <xsl:value-of select="cbc:CityName"/> / <xsl:value-of select="cac:Country/cbc:Name"/></td></tr>
      </xsl:for-each>
      <xsl:for-each select="cac:Contact/cbc:Telephone"><tr><td>Tel: <xsl:value-of select="."/></td></tr></xsl:for-each>
      <xsl:for-each select="cac:Contact/cbc:Telefax"><tr><td>Faks: <xsl:value-of select="."/></td></tr></xsl:for-each>
      <xsl:for-each select="cac:Contact/cbc:ElectronicMail"><tr><td>E-Posta: <xsl:value-of select="."/></td></tr></xsl:for-each>
      <xsl:for-each select="cbc:WebsiteURI"><tr><td>Web: <xsl:value-of select="."/></td></tr></xsl:for-each>
      <xsl:for-each select="cac:PartyTaxScheme/cac:TaxScheme/cbc:Name"><tr><td>Vergi Dairesi: <xsl:value-of select="."/></td></tr></xsl:for-each>
      <xsl:for-each select="cac:PartyIdentification/cbc:ID"><tr><td><xsl:value-of select="@schemeID"/>: <xsl:value-of select="."/></td></tr></xsl:for-each>
      <xsl:for-each select="cac:AgentParty"><tr><td>Şube: <xsl:apply-templates select="."/></td></tr></xsl:for-each>
    </table>
  </xsl:template>

  <xsl:template match="cbc:*[@currencyID]">
    <xsl:value-of select="format-number(., '#.##0,00', 'tr')"/>&#160;<xsl:value-of select="@currencyID"/>
  </xsl:template>
</xsl:stylesheet>
