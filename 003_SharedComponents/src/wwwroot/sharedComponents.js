// Called by InformationModal.OpenModal and CloseModal: clicks the element with the given id.
window.clickElement = function (id) {
    document.getElementById(id).click();
};
