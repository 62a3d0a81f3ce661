namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ActiveWorkOrder {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ActiveWorkOrderResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ActiveWorkOrderResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddChatType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddChatTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddKbs {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddKbsCata {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddKbsCataResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddKbsResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddLeaveWordReply {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddLeaveWordReplyResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddOperator {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddOperatorResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddOrganizationConstruction {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddOrganizationConstructionResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddRegisterWebSite {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddServiceType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddServiceTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class AddWSResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class BasicResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ChatRecordDetailResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ChatRecordResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ChatType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ChatTypeResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CheckSdCustomer {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CheckSdCustomerResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CheckUserName {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CheckUserNameResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CheckUserNameResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CodeInfoResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class CountWSResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteChatType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteChatTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteKbs {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteKbsCata {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteKbsCataResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteKbsResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteOperator {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteOperatorResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteOrganizationConstruction {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteOrganizationConstructionResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteRegisterWebSite {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteRegisterWebSiteResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteServiceType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteServiceTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class DeleteWSResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditChatType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditChatTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditListSdWSResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditOperator {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditOperatorResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditOrganizationConstruction {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditOrganizationConstructionResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditRegisterWebSite {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditRegisterWebSiteResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditServiceType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditServiceTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class EditWSResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecord {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordByChatRecordPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordByChatRecordPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordByVisitorID {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordByVisitorIDResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordCount {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordCountResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordDetail {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordDetailResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatRecordResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetChatTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetCustomerInfo {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetCustomerInfoResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsCataInfoByCataPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsCataInfoByCataPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsCataListByParentPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsInfoByPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsInfoByPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsListByCataPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetKbsListByCataPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWord {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordByLeaveWordPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordByLeaveWordPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordCount {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordCountResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordReply {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordReplyResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetLeaveWordTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOperator {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOperatorByOrganizationConstructionPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOperatorByOrganizationConstructionPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOperatorResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOrganizationConstruction {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOrganizationConstructionByParentPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOrganizationConstructionByParentPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetOrganizationConstructionResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetRegisterWebSite {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetRegisterWebSiteResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetServiceType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetServiceTypeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetVisitorStatusInfo {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetVisitorStatusInfoResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetWorkOrder {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetWorkOrderByWorkOrderPk {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetWorkOrderByWorkOrderPkResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class GetWorkOrderResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class InitCodeInfo {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class InitCodeInfoResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class KbsResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LeaveWordReplyResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LeaveWordResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LeaveWordTypeResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LogOutSystem {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LogOutSystemResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LoginOperator {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LoginOperatorResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LoginSystem {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class LoginSystemResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class MergeCustomerInfo {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class MergeCustomerInfoResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class MergeListWSResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class Operator {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class OperatorResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class OrganizationConstruction {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class OrganizationConstructionResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class RegisterWebSite {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class RegisterWebSiteResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class RoleResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class Search {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class SearchResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ServiceOrderResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ServiceType {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ServiceTypeResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ServicesOrder {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ServicesOrderBack {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class ServicesOrderBackResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class StatusInfoResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class UpdateKbs {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class UpdateKbsCata {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class UpdateKbsCataResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class UpdateKbsResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class VerificationResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class VistorStatusInfoResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class WSResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class WorkOrderResult {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class getResolvedNumByUser {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class getResolvedNumByUserResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class getServiceUsedByCode {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class getServiceUsedByCodeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class getServiceUsedCountByCode {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class getServiceUsedCountByCodeResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class invoke {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class invokeResponse {
    }
    
}
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class serviceUsedResult {
        
        /// <summary>
        /// Holds the single serviceUsed child element; it stays null when the response has no such
        /// element, so readers must check it before reading resolved.
        /// </summary>
        private serviceUsed serviceUsedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public serviceUsed serviceUsed {
            // The property name is also the XML element name ("serviceUsed"). Renaming the
            // property changes what the serializer looks for, and the element would then be
            // skipped on read.
            get {
                return this.serviceUsedField;
            }
            // The XML serializer calls this setter when it reads a response, so it has to stay
            // public.
            set {
                this.serviceUsedField = value;
            }
        }
    }
    
    /// <summary>
    /// The service use of a service code: resolved is the number of questions the online service
    /// has answered.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iccws.ufida.com.cn")]
    public partial class serviceUsed {
        
        /// <summary>
        /// An int field defaults to 0. A response that leaves out the resolved element therefore
        /// reads as 0 answered questions, not as an error.
        /// </summary>
        private int resolvedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int resolved {
            // Unqualified form means the element is written and read without a namespace prefix,
            // even though the type itself sits in the service namespace. The property name
            // "resolved" is the element name on the wire, so renaming it breaks reading.
            get {
                return this.resolvedField;
            }
            // The XML serializer calls this setter when it reads a response. A non-integer value
            // in the element makes deserialization fail instead of leaving 0.
            set {
                this.resolvedField = value;
            }
        }
    }
}
