<?xml version="1.0"?>
<ReportPage xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <PaperLayoutSize>
    <Width>210</Width>
    <Height>297</Height>
  </PaperLayoutSize>
  <LeftBorder>25</LeftBorder>
  <TopBorder>25</TopBorder>
  <BottomBorder>20</BottomBorder>
  <RightBorder>25</RightBorder>
  <FooterSize>0</FooterSize>
  <HeaderSize>0</HeaderSize>
  <BodyReportItems xsi:type="ReportLabel">
    <Location>
      <X>10</X>
      <Y>5</Y>
    </Location>
    <Size>
      <Width>40</Width>
      <Height>6</Height>
    </Size>
    <TopReportMargin>5</TopReportMargin>
    <Background FillTyp="None" Angel="0" HatchStyle="Horizontal" />
    <FramePen Width="0" LineStyle="Solid" />
    <CornerRadius>0.1</CornerRadius>
    <DrawFrame>true</DrawFrame>
    <DockableValue>Nothing</DockableValue>
    <Text>Chromatogram report</Text>
    <TextFont>
      <Name>Arial</Name>
      <Size>10</Size>
      <FontStyle>Regular</FontStyle>
    </TextFont>
    <TextFill FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
      <Color1 R="0" G="0" B="0" A="255" />
      <Color2 R="0" G="0" B="0" A="0" />
    </TextFill>
    <TextAligment>
      <Aligment>Near</Aligment>
      <LineAligment>Center</LineAligment>
      <FormatFlags />
      <Trimming>Character</Trimming>
    </TextAligment>
  </BodyReportItems>
  <BodyReportItems xsi:type="ReportChromatogram">
    <Location>
      <X>10</X>
      <Y>20</Y>
    </Location>
    <Size>
      <Width>180</Width>
      <Height>90</Height>
    </Size>
    <TopReportMargin>9</TopReportMargin>
    <ChannelData>
      <Channel>1</Channel>
    </ChannelData>
    <UserScaleYMin>0</UserScaleYMin>
    <UserScaleYMax>0</UserScaleYMax>
    <UserScaleXMin>0</UserScaleXMin>
    <UserScaleXMax>0</UserScaleXMax>
    <AxeWidth>0.1</AxeWidth>
    <Scaling>AutoScaling</Scaling>
    <ShowGradientA>false</ShowGradientA>
    <ShowGradientB>false</ShowGradientB>
    <ShowGradientC>false</ShowGradientC>
    <ShowGradientD>false</ShowGradientD>
    <ChromatogramLineWidth>1</ChromatogramLineWidth>
    <PeakArrayLineWidth>1</PeakArrayLineWidth>
    <GradientLineWidth>1</GradientLineWidth>
    <IncludeAnnoationsInScale>true</IncludeAnnoationsInScale>
    <SolventNames>
      <Solvent>A</Solvent>
      <Solvent>B</Solvent>
      <Solvent>C</Solvent>
      <Solvent>D</Solvent>
    </SolventNames>
    <SolventColors>
      <Solvent R="0" G="0" B="255" A="255" />
      <Solvent R="0" G="0" B="255" A="255" />
      <Solvent R="0" G="0" B="255" A="255" />
      <Solvent R="0" G="0" B="255" A="255" />
    </SolventColors>
    <AnnotaionFont>
      <Name>Arial</Name>
      <Size>12</Size>
      <FontStyle>Regular</FontStyle>
    </AnnotaionFont>
    <AnnotaionFontAngel>90</AnnotaionFontAngel>
    <AnnotaionFontColor R="0" G="0" B="0" A="255" />
    <LegendFont>
      <Name>Arial</Name>
      <Size>12</Size>
      <FontStyle>Regular</FontStyle>
    </LegendFont>
    <LegendFontColor R="0" G="0" B="0" A="255" />
    <AxeLabelFont>
      <Name>Arial</Name>
      <Size>14</Size>
      <FontStyle>Bold</FontStyle>
    </AxeLabelFont>
    <AxeLabelFontColor R="0" G="0" B="0" A="255" />
    <AxeScaleFont>
      <Name>Arial</Name>
      <Size>14</Size>
      <FontStyle>Regular</FontStyle>
    </AxeScaleFont>
    <AxeScaleColor R="0" G="0" B="0" A="255" />
    <PeakWndFont>
      <Name>Arial</Name>
      <Size>12</Size>
      <FontStyle>Italic</FontStyle>
    </PeakWndFont>
    <PeakWndFontColor R="0" G="0" B="0" A="255" />
    <HightQualityLines>false</HightQualityLines>
    <SplineChromatogramm>true</SplineChromatogramm>
    <HStackLegend>false</HStackLegend>
    <Annotation>NoAnnotation</Annotation>
    <PeakArrayColors>
      <Color R="255" G="0" B="0" A="255" />
      <Color R="255" G="0" B="0" A="255" />
      <Color R="255" G="0" B="0" A="255" />
      <Color R="255" G="0" B="0" A="255" />
      <Color R="255" G="0" B="0" A="255" />
      <Color R="255" G="0" B="0" A="255" />
      <Color R="255" G="0" B="0" A="255" />
      <Color R="255" G="0" B="0" A="255" />
    </PeakArrayColors>
    <ChromatogramColors>
      <Color R="0" G="0" B="0" A="255" />
      <Color R="0" G="0" B="0" A="255" />
      <Color R="0" G="0" B="0" A="255" />
      <Color R="0" G="0" B="0" A="255" />
      <Color R="0" G="0" B="0" A="255" />
      <Color R="0" G="0" B="0" A="255" />
      <Color R="0" G="0" B="0" A="255" />
      <Color R="0" G="0" B="0" A="255" />
    </ChromatogramColors>
    <ShowLegend>false</ShowLegend>
    <ShowPeakWnd>false</ShowPeakWnd>
    <ShowPeakArray>false</ShowPeakArray>
    <Landscape>false</Landscape>
    <PeakWindowBackground FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
      <Color1 R="211" G="211" B="211" A="255" />
      <Color2 R="0" G="0" B="0" A="0" />
    </PeakWindowBackground>
    <ShowXAxe>true</ShowXAxe>
    <ShowMajorGridX>false</ShowMajorGridX>
    <ShowMinorGridX>false</ShowMinorGridX>
    <ShowMajorGridY>false</ShowMajorGridY>
    <ShowMinorGridY>false</ShowMinorGridY>
    <MinorTicsInsideX>true</MinorTicsInsideX>
    <MinorTicsOutsideX>true</MinorTicsOutsideX>
    <MajorTicsInsideX>true</MajorTicsInsideX>
    <MajorTicsOutsideX>true</MajorTicsOutsideX>
    <MinorTicsInsideY>true</MinorTicsInsideY>
    <XAxeCaption>Time [min]</XAxeCaption>
    <YAxeCaption>Signal [mV]</YAxeCaption>
    <Y2AxeCaption>Solvents</Y2AxeCaption>
    <ShowYAxe>true</ShowYAxe>
    <MinorTicsOutsideY>true</MinorTicsOutsideY>
    <MajorTicsInsideY>true</MajorTicsInsideY>
    <MajorTicsOutsideY>true</MajorTicsOutsideY>
  </BodyReportItems>
  <BodyReportItems xsi:type="ReportBox">
    <SubReports xsi:type="ResultGrid">
      <Location>
        <X>10</X>
        <Y>120</Y>
      </Location>
      <Size>
        <Width>80</Width>
        <Height>80</Height>
      </Size>
      <TopReportMargin>-1</TopReportMargin>
      <HeaderHeight>17</HeaderHeight>
      <ItemHeaderHeight>10</ItemHeaderHeight>
      <ItemHeight>8</ItemHeight>
      <FeeterHeight>0</FeeterHeight>
      <GridOffsetX>0</GridOffsetX>
      <DrawHCellLines>false</DrawHCellLines>
      <DrawVCellLines>false</DrawVCellLines>
      <DrawFeeterHLine>true</DrawFeeterHLine>
      <GridPen Width="0.1" LineStyle="Solid">
        <Fill FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
          <Color1 R="0" G="0" B="0" A="255" />
          <Color2 R="0" G="0" B="0" A="0" />
        </Fill>
      </GridPen>
      <HeaderItemGridPen Width="0.1" LineStyle="Solid">
        <Fill FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
          <Color1 R="0" G="0" B="0" A="255" />
          <Color2 R="0" G="0" B="0" A="0" />
        </Fill>
      </HeaderItemGridPen>
      <HeaderFont>
        <Name>Arial</Name>
        <Size>10</Size>
        <FontStyle>Regular</FontStyle>
      </HeaderFont>
      <HeaderFontBrush FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
        <Color1 R="0" G="0" B="0" A="255" />
        <Color2 R="0" G="0" B="0" A="0" />
      </HeaderFontBrush>
      <ItemFont>
        <Name>Arial</Name>
        <Size>8</Size>
        <FontStyle>Regular</FontStyle>
      </ItemFont>
      <ItemFontBrush FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
        <Color1 R="0" G="0" B="0" A="255" />
        <Color2 R="0" G="0" B="0" A="0" />
      </ItemFontBrush>
      <HeaderTextFormat>
        <Aligment>Center</Aligment>
        <LineAligment>Center</LineAligment>
        <FormatFlags />
        <Trimming>Character</Trimming>
      </HeaderTextFormat>
      <ItemTextFormat>
        <Aligment>Center</Aligment>
        <LineAligment>Center</LineAligment>
        <FormatFlags />
        <Trimming>Character</Trimming>
      </ItemTextFormat>
      <ColumnSet>
        <Column>
          <Text>No.</Text>
          <Width>10</Width>
          <DataColumnIndex>0</DataColumnIndex>
          <Format>N0</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Window</Text>
          <Width>10</Width>
          <DataColumnIndex>1</DataColumnIndex>
          <Format>N0</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Start</Text>
          <Width>15</Width>
          <DataColumnIndex>2</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>End</Text>
          <Width>15</Width>
          <DataColumnIndex>3</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Time [min]</Text>
          <Width>20</Width>
          <DataColumnIndex>4</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Area</Text>
          <Width>15</Width>
          <DataColumnIndex>5</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Height</Text>
          <Width>20</Width>
          <DataColumnIndex>6</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Absolute</Text>
          <Text2>Absolute (cal.)</Text2>
          <Width>20</Width>
          <DataColumnIndex>7</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Bandwidth</Text>
          <Width>20</Width>
          <DataColumnIndex>8</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Asymmetry</Text>
          <Width>20</Width>
          <DataColumnIndex>9</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>HETP</Text>
          <Width>20</Width>
          <DataColumnIndex>10</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>k'</Text>
          <Width>20</Width>
          <DataColumnIndex>11</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Resolution</Text>
          <Width>20</Width>
          <DataColumnIndex>12</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Selectivity</Text>
          <Width>20</Width>
          <DataColumnIndex>13</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Name</Text>
          <Width>40</Width>
          <DataColumnIndex>14</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Code</Text>
          <Width>20</Width>
          <DataColumnIndex>15</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Plates</Text>
          <Width>20</Width>
          <DataColumnIndex>16</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Response</Text>
          <Width>20</Width>
          <DataColumnIndex>17</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Deviation</Text>
          <Width>20</Width>
          <DataColumnIndex>18</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Amount</Text>
          <Width>20</Width>
          <DataColumnIndex>19</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
        <Column>
          <Text>Area %</Text>
          <Width>20</Width>
          <DataColumnIndex>20</DataColumnIndex>
          <Format>N2</Format>
          <SumCalculation>false</SumCalculation>
        </Column>
      </ColumnSet>
      <ResultHeaderFont>
        <Name>Arial</Name>
        <Size>10</Size>
        <FontStyle>Regular</FontStyle>
      </ResultHeaderFont>
      <ResultHeaderFontBrush FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
        <Color1 R="0" G="0" B="0" A="255" />
        <Color2 R="0" G="0" B="0" A="0" />
      </ResultHeaderFontBrush>
      <ResultHeaderValueFont>
        <Name>Arial</Name>
        <Size>10</Size>
        <FontStyle>Regular</FontStyle>
      </ResultHeaderValueFont>
      <ResultHeaderValueFontBrush FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
        <Color1 R="0" G="0" B="0" A="255" />
        <Color2 R="0" G="0" B="0" A="0" />
      </ResultHeaderValueFontBrush>
      <DeviationMinFill>-1</DeviationMinFill>
      <DeviationMaxFill>-1</DeviationMaxFill>
      <DeviationOKFill>-1</DeviationOKFill>
      <CalculationMethod>Calculation method</CalculationMethod>
      <CalibrationTyp>Calibration type</CalibrationTyp>
      <HeaderRowHeight>6</HeaderRowHeight>
      <HeaderGridMargin>5</HeaderGridMargin>
      <ResultHeaderXOffset>0</ResultHeaderXOffset>
      <ResultHeaderValueXOffset>45</ResultHeaderValueXOffset>
      <CanPrintHeader>true</CanPrintHeader>
    </SubReports>
    <Location>
      <X>10</X>
      <Y>115</Y>
    </Location>
    <Size>
      <Width>80</Width>
      <Height>85</Height>
    </Size>
    <TopReportMargin>5</TopReportMargin>
    <Background FillTyp="None" Angel="0" HatchStyle="Horizontal" />
    <FramePen Width="0" LineStyle="Solid" />
    <CornerRadius>0.01</CornerRadius>
    <DrawFrame>true</DrawFrame>
    <DockedOnChannel>1</DockedOnChannel>
    <CaptionPosition>Extern</CaptionPosition>
    <CaptionLabel>
      <Location>
        <X>10</X>
        <Y>115</Y>
      </Location>
      <Size>
        <Width>30</Width>
        <Height>6</Height>
      </Size>
      <TopReportMargin>-85</TopReportMargin>
      <Background FillTyp="None" Angel="0" HatchStyle="Horizontal" />
      <FramePen Width="0" LineStyle="Solid" />
      <CornerRadius>3</CornerRadius>
      <DrawFrame>true</DrawFrame>
      <DockableValue>Nothing</DockableValue>
      <Text>Title</Text>
      <TextFont>
        <Name>Arial</Name>
        <Size>10</Size>
        <FontStyle>Bold</FontStyle>
      </TextFont>
      <TextFill FillTyp="Solid" Angel="0" HatchStyle="Horizontal">
        <Color1 R="0" G="0" B="0" A="255" />
        <Color2 R="0" G="0" B="0" A="0" />
      </TextFill>
      <TextAligment>
        <Aligment>Near</Aligment>
        <LineAligment>Center</LineAligment>
        <FormatFlags />
        <Trimming>Character</Trimming>
      </TextAligment>
    </CaptionLabel>
    <IsSpltable>false</IsSpltable>
    <PrintAllways>false</PrintAllways>
  </BodyReportItems>
  <BackgroundImageLeft>0</BackgroundImageLeft>
  <BackgroundImageTop>0</BackgroundImageTop>
  <BackgroundImageRight>0</BackgroundImageRight>
  <BackgroundImageBottom>0</BackgroundImageBottom>
</ReportPage>