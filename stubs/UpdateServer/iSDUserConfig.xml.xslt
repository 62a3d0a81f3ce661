<?xml version="1.0" encoding="utf-8"?>
<!-- Update server stand-in (stubs/UpdateServer): the changed file of version 2.1.0.1. It brings an
     older iSDUserConfig.xml to 2.1.0.1 at the desktop's next start (XmlUpdater), keeping every
     setting the user has; XmlUpdater then stamps the version and deletes this file. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" />
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
