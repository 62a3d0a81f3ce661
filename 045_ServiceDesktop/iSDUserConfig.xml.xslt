<?xml version="1.0" encoding="utf-8"?>
<!-- Brings an older iSDUserConfig.xml to this version at start-up (XmlUpdater), keeping every
     setting the user has; XmlUpdater then stamps the version and deletes this file. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" />
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
