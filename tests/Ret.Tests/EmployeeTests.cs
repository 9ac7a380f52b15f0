/*
 * Drives the employee screens of the running site over HTTP, then checks the database and the
 * upload folder. All tests share the Site collection, so each one uses its own mobile numbers to
 * keep clear of the others' rows. Save posts a multipart form like the browser's and, when an
 * employee with that mobile already exists, adds its EmployeeID, so the one helper serves both
 * Create and Edit. Rows come back from site.Sql with columns joined by | and rows by newlines.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ret.Tests
{
    [Collection("Site")]
    public class EmployeeTests
    {
        private readonly Site site;

        public EmployeeTests(Site site)
        {
            this.site = site;
        }

        private string Save(string path, string name, string mobile, byte[] picture)
        {
            var form = new MultipartFormDataContent { { new StringContent(name), "EmployeeName" }, { new StringContent(mobile), "Mobile" }, { new StringContent("e@example.com"), "Email" } };
            if (picture != null) form.Add(new ByteArrayContent(picture), "FileUpload", "face.png");
            // An empty answer means no such mobile yet, so no id is sent; on a repeated Create the
            // id is sent and the duplicate check still refuses.
            string id = site.Sql("select EmployeeID from EmployeeModels where Mobile = '" + mobile + "'");
            if (id != "") form.Add(new StringContent(id), "EmployeeID");
            return Site.Read(site.Client.PostAsync(path, form).Result);
        }

        [Fact]
        public void CreateStoresEmployeeUserAndPictureAndRefusesADuplicateMobile()
        {
            string list = Save("/Employee/Create", "Meera", "9700000001", new byte[] { 1, 2, 3 });
            Assert.Contains("Meera", list);
            string id = site.Sql("select EmployeeID from EmployeeModels where Mobile = '9700000001'");
            // The picture file is named after the new EmployeeID plus the upload's .png extension,
            // and the row gets CompanyID 1 although the form sends none.
            Assert.Equal("/UploadFiles/Employee" + id + ".png|1", site.Sql("select Picture, CompanyID from EmployeeModels where EmployeeID = " + id));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(site.Root, "UploadFiles", "Employee" + id + ".png")));
            // Creating an employee also creates an active user whose user name is the mobile
            // number and whose display name is the employee name.
            Assert.Equal("Meera|Active", site.Sql("select DisplayName, AccountStatus from UserModels where UserName = '9700000001'"));
            string password = site.Sql("select Password from UserModels where UserName = '9700000001'");
            // The stored password is a generated one, not the Temp placeholder, and the list page
            // shows that same value through ShowMessage.
            Assert.NotEqual("Temp", password);
            Assert.Contains("ShowMessage('Sign-in password of the new employee: " + password + "');", list);
            // A separate HttpClient has its own cookies, so this sign-in does not reuse the shared
            // client's session; a page containing TodayPayRec shows that it succeeded.
            using (var employee = new HttpClient { BaseAddress = site.Client.BaseAddress })
            {
                var signIn = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("UserName", "9700000001"), new("Password", password) });
                Assert.Contains("TodayPayRec", Site.Read(employee.PostAsync("/Login/Index", signIn).Result));
            }

            string refused = Save("/Employee/Create", "Meera Two", "9700000001", null);
            Assert.Contains("Duplicate Record Found", refused);
            // The refused Create leaves exactly one row for the mobile.
            Assert.Equal("1", site.Sql("select count(*) from EmployeeModels where Mobile = '9700000001'"));
        }

        [Fact]
        public void EditKeepsThePictureShowsItAndRefusesAnotherEmployeesName()
        {
            Save("/Employee/Create", "Arun", "9700000002", new byte[] { 7 });
            Save("/Employee/Create", "Bala", "9700000003", null);
            string id = site.Sql("select EmployeeID from EmployeeModels where Mobile = '9700000002'");

            // An Edit with no file keeps the Picture path already stored.
            Save("/Employee/Edit", "Arun Kumar", "9700000002", null);
            Assert.Equal("Arun Kumar|/UploadFiles/Employee" + id + ".png", site.Sql("select EmployeeName, Picture from EmployeeModels where EmployeeID = " + id));
            Assert.Contains("<img src='/UploadFiles/Employee" + id + ".png' alt='Picture' />", site.Get("/Employee/Edit/" + id));

            // Renaming to the name another employee already holds is refused, and the stored name
            // stays as it was.
            Assert.Contains("Duplicate Record Found", Save("/Employee/Edit", "Bala", "9700000002", null));
            Assert.Equal("Arun Kumar", site.Sql("select EmployeeName from EmployeeModels where EmployeeID = " + id));
        }

        [Fact]
        public void DeleteRemovesTheEmployee()
        {
            Save("/Employee/Create", "Chitra", "9700000004", null);
            string id = site.Sql("select EmployeeID from EmployeeModels where Mobile = '9700000004'");
            Assert.Contains("Chitra", site.Get("/Employee/Delete/" + id));
            site.Post("/Employee/Delete/" + id);
            Assert.Equal("0", site.Sql("select count(*) from EmployeeModels where EmployeeID = " + id));
        }

        [Fact]
        public void AnotherCompanysEmployeeIsNeitherEditedNorDeleted()
        {
            // Values follow the table's column order: id 801, name, mobile, empty email and
            // picture, and CompanyID 2.
            site.Sql("insert into EmployeeModels values (801, 'Other Company', '9700000801', '', '', 2)");
            var form = new MultipartFormDataContent { { new StringContent("801"), "EmployeeID" }, { new StringContent("Taken Over"), "EmployeeName" }, { new StringContent("9700000801"), "Mobile" } };
            // Editing company 2's row from the company 1 session answers 404. The delete's
            // response is not checked, so only the unchanged row shows that both were refused.
            Assert.Equal(HttpStatusCode.NotFound, site.Client.PostAsync("/Employee/Edit", form).Result.StatusCode);
            site.Post("/Employee/Delete/801");
            Assert.Equal("Other Company|2", site.Sql("select EmployeeName, CompanyID from EmployeeModels where EmployeeID = 801"));
        }
    }
}
